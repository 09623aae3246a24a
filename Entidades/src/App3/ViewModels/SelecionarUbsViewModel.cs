/*
 * Groups a vacancy list into one tappable entry per health establishment. On tap, it narrows the
 * vacancies to that establishment and opens the date/time selection page. The constructor
 * deduplicates by IdEstabelecimentoSaudeFk, and each entry takes its name and address from the
 * first vacancy seen for that establishment. Execute filters ListaVagas by the tapped id and
 * passes on the first match's professional activity, the filtered list, the appointment data, the
 * appointment list and the rescheduling flag. IsBusy blocks overlapping taps.
 */
using System.Linq;
using System.Collections.Generic;
using App3.Models;
using App3.Views;
using Entidades;
using Xamarin.Forms;
using System;
using Apis.SaudeApis.V1.Siga;
using System.Threading.Tasks;
using SH0768_APIS.V1.Siga.Modelos;

namespace App3.ViewModels
{
    public class SelecionarUbsViewModel : BaseViewModel
    {
        public MsAgendamentoBind DadosAgendamento { get; set; }
        public UsuarioAutenticado DadosPessoa { get; set; }
        public List<Entidades.Siga.VwVagaAgendamento> ListaVagas { get; set; }
        public List<MsAgendamentoBind> ListaAgendamentos { get; set; }

        public List<EstabelecimentoSaudeItemBind> ListaEstabelecimentoSaudeItem { get; set; }
        /// <summary>
        /// Set only by Execute; holds the vacancies of the most recently tapped establishment.
        /// </summary>
        public List<Entidades.Siga.VwVagaAgendamento> ListaVagasFiltroUbs { get; set; }
        public Xamarin.Forms.INavigation Navigation { get; set; }
        public bool EReagendar { get; set; }

        public SelecionarUbsViewModel(INavigation navigation, MsAgendamentoBind dadosAgendamento, UsuarioAutenticado dadosPessoa, List<Entidades.Siga.VwVagaAgendamento> listaVagas, List<MsAgendamentoBind> listaAgendamentos, bool eReagendar)
        {
            Navigation = navigation;
            DadosAgendamento = dadosAgendamento;
            DadosPessoa = dadosPessoa;
            ListaVagas = listaVagas;
            ListaAgendamentos = listaAgendamentos;
            ListaEstabelecimentoSaudeItem = new List<EstabelecimentoSaudeItemBind>();
            EReagendar = eReagendar;
            // A null listaVagas throws. Example: vacancies for establishments 7, 7, 9 give two
            // entries, 7 and 9, and the second 7 is skipped.
            foreach (var iSigaVagaItem in listaVagas)
            {

                var estabelecimentoSaudeFiltro = ListaEstabelecimentoSaudeItem.Where(x => x.IdEstabelecimentoSaude == iSigaVagaItem.IdEstabelecimentoSaudeFk).FirstOrDefault();
                if (estabelecimentoSaudeFiltro == null)
                {
                    var estabelecimentoSaudeItem = new EstabelecimentoSaudeItemBind();
                    estabelecimentoSaudeItem.IdEstabelecimentoSaude = Convert.ToInt32(iSigaVagaItem.IdEstabelecimentoSaudeFk);
                    estabelecimentoSaudeItem.NomeEstabelecimentoSaude = iSigaVagaItem.NmFants;
                    // Produces "Endereço: <logradouro>, <número> - <bairro>"; a null part
                    // concatenates as an empty string.
                    estabelecimentoSaudeItem.EnderecoEstabelecimentoSaude = "Endereço: " + iSigaVagaItem.NmLogr + ", " + iSigaVagaItem.NmNumero + " - " + iSigaVagaItem.NmBairro;
                    // Each iteration declares a new item, so each command captures its own
                    // establishment id.
                    estabelecimentoSaudeItem.ItemTappedCommand = new Command(async () => await Execute((decimal)estabelecimentoSaudeItem.IdEstabelecimentoSaude));
                    ListaEstabelecimentoSaudeItem.Add(estabelecimentoSaudeItem);
                }
            }
            OnPropertyChanged(nameof(ListaEstabelecimentoSaudeItem));
        }



        async Task Execute(decimal id)
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                // The entry was built from a vacancy with this id, so the filter normally finds at
                // least one match.
                ListaVagasFiltroUbs = ListaVagas.Where(x => x.IdEstabelecimentoSaudeFk == id).ToList();

                // If the filter is empty, First throws InvalidOperationException and the catch
                // below shows the generic message.
                await Navigation.PushAsync(new SelecionarDataHoraVaga(DadosPessoa, ListaVagasFiltroUbs.First().DsAtividadeProfissional, ListaAgendamentos, ListaVagasFiltroUbs, false, EReagendar, DadosAgendamento));

            }
            catch (Exception ex)
            {

                MessagingCenter.Send(this, "OkMessage", "Erro desconhecido, por favor, tente novamente mais tarde.");
            }
            finally
            {
                IsBusy = false;
            }
        }

    }
}
