/*
 * Fetches the signed-in user's entries from ApiAgendamento with their token and wraps each one in
 * an MsAgendamentoBind that carries a status line and its own tap command. A tap runs Execute,
 * which builds an action sheet from the entry's Permite flags. Booking and rescheduling hand off
 * to the district view model and page. Confirming, cancelling and leaving the waiting list call
 * the API directly, report the outcome through a MessagingCenter "OkMessage" and reload the list.
 * IsBusy blocks overlapping taps, and failures become messages rather than exceptions.
 */
using App3.Models;
using App3.Views;
using Apis.SaudeApis.V1.AgendaFacil;
using Entidades;
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// The user's appointments and waiting-list entries. A tap offers what the entry allows: book
    /// or reschedule (through the district, unit and slot pages), confirm, cancel, or leave the
    /// waiting list.
    /// </summary>
    public class MeusAgendamentosViewModel : BaseViewModel
    {
        /// <summary>
        /// These texts are both the action-sheet buttons and the switch cases, since
        /// DisplayActionSheet returns the chosen button's text. The cancel and leave texts are also
        /// sent to the API as the justification.
        /// </summary>
        const string Agendar = "Agendar";
        const string Reagendar = "Reagendar";
        const string Confirmar = "Confirmar";
        const string CancelarNaoPrecisoMais = "Cancelar: não preciso mais";
        const string CancelarDataHoraNaoServe = "Cancelar: data/hora não serve";
        const string NaoPrecisoMais = "Não preciso mais";

        INavigation _navigation { get; set; }

        public UsuarioAutenticado UsuarioAutenticado { get; set; }

        public List<MsAgendamentoBind> ListaAgendamentos { get; set; }

        public MeusAgendamentosViewModel(INavigation navigation, UsuarioAutenticado usuarioAutenticado)
        {
            _navigation = navigation;
            UsuarioAutenticado = usuarioAutenticado;
        }

        public async Task BuscarAgendamentos()
        {
            try
            {
                var resposta = await new ApiAgendamento().BuscarAgendamentoUsuarioAutenticadoAsync(UsuarioAutenticado.Token);
                var busca = await resposta.ExtrairAsync<MsBuscarAgendamento>();
                // Null parts are dropped before the join: status "A" with message "B" gives "A -
                // B", status "A" alone gives "A", and both null give an empty string.
                ListaAgendamentos = busca.ListaAgendamento.Select(agendamento =>
                {
                    var item = new MsAgendamentoBind
                    {
                        MsAgendamento = agendamento,
                        Mensagem = string.Join(" - ", new[] { agendamento.StatusAgendaFacil, agendamento.MensagemAgendaFacil }.Where(x => x != null))
                    };
                    // The lambda captures this row's item, so a tap acts on the entry it was built
                    // for.
                    item.ItemTappedCommand = new Command(async () => await Execute(item));
                    return item;
                }).ToList();
                // ListaAgendamentos is a plain auto-property, so it must be announced here for the
                // bound ListView to pick up the new list.
                OnPropertyChanged(nameof(ListaAgendamentos));
            }
            catch (Exception)
            {
                // Any failure ends here, whether from the network, the response or a null
                // ListaAgendamento, and the previous list stays in place.
                MessagingCenter.Send(this, "OkMessage", "Falha ao buscar os agendamentos.");
            }
        }

        async Task Execute(MsAgendamentoBind item)
        {
            // A tap while another is still running is ignored.
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                var agendamento = item.MsAgendamento;
                // Only options whose flag is true are offered, in this fixed order. With none, the
                // sheet shows only "Voltar".
                var opcoes = new[]
                {
                    (agendamento.PermiteAgendar, Agendar), (agendamento.PermiteReagendar, Reagendar), (agendamento.PermiteConfirmar, Confirmar),
                    (agendamento.PermiteCancelarNaoPrecisoMais, CancelarNaoPrecisoMais), (agendamento.PermiteCancelarDataHoraNaoServe, CancelarDataHoraNaoServe),
                    (agendamento.PermiteInativarNaoPrecisoMais, NaoPrecisoMais)
                }.Where(x => x.Item1).Select(x => x.Item2).ToArray();
                // The result is the chosen text, "Voltar", or null when the sheet is dismissed.
                // The last two fall to default and return, and finally still clears IsBusy.
                var opcao = await Application.Current.MainPage.DisplayActionSheet(agendamento.EspecialidadeAgendaFacil, "Voltar", null, opcoes);

                var dados = agendamento.VwAgendAutoAgendamento;
                var api = new ApiAgendamento();
                HttpResponseMessage resposta;
                switch (opcao)
                {
                    case Agendar:
                    case Reagendar:
                        // BuscarDistritos fills ListaDist, the district list the district page is built from.
                        var destritoViewModel = new SelecionarDestritoViewModel(_navigation, item, UsuarioAutenticado, ListaAgendamentos, new List<VwVagaAgendamentoDistrito>(), opcao == Reagendar);
                        await destritoViewModel.BuscarDistritos(UsuarioAutenticado, item);
                        // The district page builds its own view model from the ListaDist just
                        // fetched. The reschedule flag travels with it to the slot page.
                        await _navigation.PushAsync(new SelecionarDestrito(item, UsuarioAutenticado, ListaAgendamentos, destritoViewModel.ListaDist, opcao == Reagendar));
                        // Returning skips the message and the reload. The list is fetched again
                        // when MeusAgendamentos reappears.
                        return;
                    case Confirmar:
                        resposta = await api.ConfirmarAgendamentoUsuarioAutenticadoAsync(UsuarioAutenticado.Token,
                            new MeConfirmarAgendamentoUsuarioAutenticadoAsync { IdAgendamento = Convert.ToInt64(dados.IdAgendamento) });
                        break;
                    case CancelarNaoPrecisoMais:
                    case CancelarDataHoraNaoServe:
                        // The cancel reason id is 1 for "não preciso mais" and 2 for "data/hora
                        // não serve". The option text is sent as the justification.
                        var cancelar = new MeCancelarAgendamentoUsuarioAutenticadoAsync
                        {
                            IdAgendamento = Convert.ToInt64(dados.IdAgendamento),
                            IdMotivoCancelamento = opcao == CancelarNaoPrecisoMais ? 1 : 2,
                            DcJustificativa = opcao
                        };
                        // Only CdTipoAtendimento "R" goes to the regulated cancel endpoint; any
                        // other value, null included, goes to the local one.
                        resposta = dados.CdTipoAtendimento == "R"
                            ? await api.CancelarAgendamentoReguladaUsuarioAutenticadoAsync(UsuarioAutenticado.Token, cancelar)
                            : await api.CancelarAgendamentoLocalUsuarioAutenticadoAsync(UsuarioAutenticado.Token, cancelar);
                        break;
                    case NaoPrecisoMais:
                        // The inactivation reason is always "1", and the option text is sent as
                        // the observation.
                        resposta = await api.InativarFilaEsperaUsuarioAutenticadoAsync(UsuarioAutenticado.Token,
                            new MeInativarFilaEsperaUsuarioAutenticadoAsync { IdFilaEspera = Convert.ToInt64(dados.IdFilaEspera), IdMotivoInativacao = "1", DsObservacao = opcao });
                        break;
                    default:
                        return;
                }

                // Every non-success status gets the same generic failure message, and the list is
                // reloaded either way.
                MessagingCenter.Send(this, "OkMessage", resposta.IsSuccessStatusCode ? "Operação realizada com sucesso." : "Não foi possível realizar a operação.");
                // The reload runs inside the try, so IsBusy stays true until the refreshed list is
                // in.
                await BuscarAgendamentos();
            }
            catch (Exception)
            {
                // This catches exceptions from the sheet, the Convert.ToInt64 calls, the API calls
                // and the reload.
                MessagingCenter.Send(this, "OkMessage", "Erro desconhecido, por favor, tente novamente mais tarde.");
            }
            finally
            {
                // Runs on every path, including the early returns, so later taps are not blocked.
                IsBusy = false;
            }
        }
    }
}
