/*
 * Lists the given slots by date and professional. A tap books or moves the entry through
 * ApiAgendamento with the user's token. On success it removes the district and unit pages from the
 * stack and pops back. On failure it stays on this page so another slot can be picked.
 */
using App3.Models;
using App3.ViewModels;
using Apis.SaudeApis.V1.AgendaFacil;
using Entidades.Siga;
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// Dates and times of the chosen unit's slots for one specialty. A tap books the slot for the
    /// waiting-list entry, or moves the appointment there when rescheduling, then goes back to the
    /// appointment list.
    /// </summary>
    public class SelecionarDataHoraVaga : ContentPage
    {
        readonly UsuarioAutenticado _usuarioAutenticado;
        readonly bool _eReagendar;
        readonly MsAgendamentoBind _dadosAgendamento;

        public SelecionarDataHoraVaga(UsuarioAutenticado usuarioAutenticado, string especialidade, List<MsAgendamentoBind> listaAgendamentos, List<VwVagaAgendamento> listaVagas, bool eLocal, bool eReagendar, MsAgendamentoBind dadosAgendamento)
        {
            Title = especialidade;
            _usuarioAutenticado = usuarioAutenticado;
            _eReagendar = eReagendar;
            _dadosAgendamento = dadosAgendamento;

            var lista = new ListView
            {
                ItemsSource = listaVagas,
                ItemTemplate = new DataTemplate(() =>
                {
                    var celula = new TextCell();
                    // Shown as day/month/year and 24-hour time, for example 05/03/2024 14:30.
                    celula.SetBinding(TextCell.TextProperty, nameof(VwVagaAgendamento.DhVaga), stringFormat: "{0:dd/MM/yyyy HH:mm}");
                    celula.SetBinding(TextCell.DetailProperty, nameof(VwVagaAgendamento.NmPessoaProfissional));
                    return celula;
                })
            };
            // ItemTapped hands over the row's VwVagaAgendamento, which Agendar books.
            lista.ItemTapped += async (sender, e) => await Agendar((VwVagaAgendamento)e.Item);
            Content = lista;
        }

        async Task Agendar(VwVagaAgendamento vaga)
        {
            var api = new ApiAgendamento();
            // The entry's ids come from the view inside the MsAgendamento that was tapped on the
            // appointments page.
            var agendamento = _dadosAgendamento.MsAgendamento.VwAgendAutoAgendamento;
            HttpResponseMessage resposta;
            // Rescheduling moves the original appointment to the chosen slot. Otherwise the
            // waiting-list entry is booked into it.
            if (_eReagendar)
                resposta = await api.RemarcarAgendamentoReguladoUsuarioAutenticadoAsync(_usuarioAutenticado.Token, new MeRemarcarAgendamentoUsuarioAutenticadoAsync
                {
                    IdAgendamentoOrigem = Convert.ToInt64(agendamento.IdAgendamento),
                    IdVagaDestino = vaga.IdVagaAgendamentoPk.Value
                });
            else
                resposta = await api.InserirAgendamentoReguladaUsuarioAutenticadoAsync(_usuarioAutenticado.Token, new MeInserirAgendamentoUsuarioAutenticadoAsync
                {
                    IdFilaEspera = Convert.ToInt64(agendamento.IdFilaEspera),
                    IdVagaAgendamento = vaga.IdVagaAgendamentoPk.Value
                });

            // Any non-success status keeps the page open so another slot can be chosen.
            if (!resposta.IsSuccessStatusCode)
            {
                await DisplayAlert("Atenção", "Não foi possível agendar este horário. Escolha outro.", "Ok");
                return;
            }
            await DisplayAlert("Confirmação", _eReagendar ? "Agendamento remarcado com sucesso." : "Agendamento realizado com sucesso.", "Ok");
            // The stack is copied with ToList before RemovePage changes it. For example, Menu,
            // MeusAgendamentos, SelecionarDestrito, SelecionarUbs2, this page becomes Menu,
            // MeusAgendamentos, this page.
            foreach (var pagina in Navigation.NavigationStack.Where(p => p is SelecionarDestrito || p is SelecionarUbs2).ToList())
                Navigation.RemovePage(pagina);
            // After the removal the pop lands on MeusAgendamentos, whose OnAppearing reloads the
            // list.
            await Navigation.PopAsync();
        }
    }
}
