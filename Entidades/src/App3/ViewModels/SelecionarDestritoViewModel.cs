/*
 * Shows a tappable list of districts and, when one is chosen, looks up the regulated vacancies for
 * that district. The constructor builds the bindable items from the supplied district list.
 * Choosing a district through DistritoSelected or a row's command calls Execute. Execute sends the
 * waiting-queue id, attendance record number and requesting establishment from the appointment. On
 * success it opens SelecionarUbs2 with the vacancies, the appointment list and the rescheduling
 * flag. BuscarDistritos is a separate fetch that stores one entry per district with vacancies in
 * ListaDist. IsBusy blocks overlapping searches.
 */
using App3.Models;
using App3.Service;
using App3.Views;
using Apis.SaudeApis.V1.Siga;
using Entidades;
using SH0768_APIS.V1.Siga.Modelos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class SelecionarDestritoViewModel : BaseViewModel
    {
        VwVagaAgendamentoDistritoBind _distritoSelected;

        INavigation _navigation { get; set; }

        public VwVagaAgendamentoDistritoBind DistritoSelected
        {
            get
            {
                return _distritoSelected;
            }
            set
            {
                _distritoSelected = value;
                if (_distritoSelected != null)
                {

                    // The task is discarded so the setter returns at once; Execute catches its own
                    // exceptions. Setting null starts no search, and the setter raises no change
                    // notification.
                    _ = Execute(Convert.ToDecimal(_distritoSelected.IdDistrito));
                }

            }
        }

        /// <summary>
        /// Passed through unchanged to the next page.
        /// </summary>
        public bool EReagendar;

        public MsAgendamentoBind DadosAgendamento { get; set; }

        public UsuarioAutenticado usuarioAutenticado { get; set; }

        public List<MsAgendamentoBind> ListaAgendamentos { get; set; }

        public List<VwVagaAgendamentoDistritoBind> ListaDistrito { get; set; }

        public List<VwVagaAgendamentoDistrito> ListaDist { get; set; }

        public SelecionarDestritoViewModel(INavigation navigation, MsAgendamentoBind dadosAgendamento, UsuarioAutenticado dadosPessoa, List<MsAgendamentoBind> listaAgendamentos, List<VwVagaAgendamentoDistrito> listaDist, bool eReagendar)
        {
            _navigation = navigation;
            DadosAgendamento = dadosAgendamento;
            usuarioAutenticado = dadosPessoa;
            ListaAgendamentos = listaAgendamentos;

            // The ListaDist property is not set here; only BuscarDistritos sets it.
            ListaDistrito = new List<VwVagaAgendamentoDistritoBind>();
            EReagendar = eReagendar;
            // A null listaDist throws here. The items are copied as given, with no filtering or
            // deduplication, so the caller decides what is shown.
            foreach (var item in listaDist)
            {
                var distritoItem = new VwVagaAgendamentoDistritoBind();
                distritoItem.IdDistrito = Convert.ToInt32(item.IdDistrito);
                distritoItem.NmDistrito = item.NmDistrito;
                // distritoItem is declared inside the loop, so each command captures its own item
                // and searches its own district id.
                distritoItem.ItemTappedCommand = new Command(async () => await Execute(Convert.ToDecimal(distritoItem.IdDistrito)));
                ListaDistrito.Add(distritoItem);
            }
            // Raised once after filling. ListaDistrito is a plain List, so later additions would
            // not reach the view.
            OnPropertyChanged(nameof(ListaDistrito));
        }

        /// <summary>
        /// Uses only its parameters, not the instance fields. It sets no IsBusy and has no
        /// try/catch, so a failed call or null appointment data throws to the caller.
        /// </summary>
        public async Task BuscarDistritos(UsuarioAutenticado dadosPessoa, MsAgendamentoBind dadosAgendamento)
        {
            var input = new MeBuscarVwVagaAgendamentoReguladaUsuarioAutenticadoAsync()
            {
                IdFilaEspera = Convert.ToInt64(dadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.IdFilaEspera),
                NrFichaAtendimento = dadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.NumeroFichaAtendimento
            };
            var dadosRetorno = await new ApiVwVagaAgendamento().BuscarVwVagaAgendamentoReguladaDistritoPorFiltroAsync(dadosPessoa.Token, input);
            List<VwVagaAgendamentoDistrito> listaVaga = new List<VwVagaAgendamentoDistrito>();
            // A non-success response leaves listaVaga empty, so ListaDist becomes an empty list
            // rather than null.
            if (dadosRetorno.IsSuccessStatusCode)
            {
                listaVaga = await dadosRetorno.GetValueAsync<List<VwVagaAgendamentoDistrito>>();
            }

            // Keeps the first row per district among those with vacancies. Example: [A qty 2, A
            // qty 1, B qty 0, C qty 3] drops B, then groups to A (qty 2) and C, in
            // first-appearance order.
            ListaDist = listaVaga.Where(x => x.QtdVaga > 0).GroupBy(x => x.IdDistrito).Select(x => x.First()).ToList();
        }

        async Task Execute(decimal id)
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                // Ids in ListaDistrito come from Convert.ToInt32, so the cast back to int is exact
                // for them.
                var input = new Apis.SaudeApis.V1.Siga.Models.MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync()
                {
                    IdDistrito = (int)id,
                    IdFilaEspera = Convert.ToInt64(DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.IdFilaEspera),
                    NrFichaAtendimento = DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.NumeroFichaAtendimento,
                    IdEstabelecimentoSaudePk = DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.IdEstabelecimentoSolicitante
                };
                var dadosRetorno = await new ApiVwVagaAgendamento().BuscarVwVagaAgendamentoReguladaPorDistritoAsync(usuarioAutenticado.Token, input);
                // Stays null on failure, but navigation happens only on the success branch.
                List<Entidades.Siga.VwVagaAgendamento> listaVaga = null;
                if (dadosRetorno.IsSuccessStatusCode)
                {
                    listaVaga = await dadosRetorno.GetValueAsync<List<Entidades.Siga.VwVagaAgendamento>>();
                    await _navigation.PushAsync(new SelecionarUbs2(DadosAgendamento, usuarioAutenticado, listaVaga, ListaAgendamentos, EReagendar));
                }
                else
                {
                    MessagingCenter.Send(this, "OkMessage", "Falha ao realizar a busca de vagas.");
                }
              
            }
            catch (Exception ex)
            {
               
                // Null appointment data, a failed deserialisation or a navigation error all end
                // here with the generic message.
                MessagingCenter.Send(this, "OkMessage", "Erro desconhecido, por favor, tente novamente mais tarde.");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Sends the same request as Execute but blocks the calling thread on .Result and has no
        /// IsBusy guard. Errors from .Result arrive wrapped in AggregateException and reach the
        /// same catch. PushAsync is started without awaiting it.
        /// </summary>
        void ExecuteSync(decimal id)
        {
            try
            {
                var input = new Apis.SaudeApis.V1.Siga.Models.MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync()
                {
                    IdDistrito = (int)id,
                    IdFilaEspera = Convert.ToInt64(DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.IdFilaEspera),
                    NrFichaAtendimento = DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.NumeroFichaAtendimento,
                    IdEstabelecimentoSaudePk = DadosAgendamento.MsAgendamento.VwAgendAutoAgendamento.IdEstabelecimentoSolicitante
                };
                var dadosRetorno = new ApiVwVagaAgendamento().BuscarVwVagaAgendamentoReguladaPorDistritoAsync(usuarioAutenticado.Token, input).Result;
                List<Entidades.Siga.VwVagaAgendamento> listaVaga = null;
                if (dadosRetorno.IsSuccessStatusCode)
                {
                    listaVaga = dadosRetorno.GetValueAsync<List<Entidades.Siga.VwVagaAgendamento>>().Result;
                    _navigation.PushAsync(new SelecionarUbs2(DadosAgendamento, usuarioAutenticado, listaVaga, ListaAgendamentos, EReagendar));
                }
                else
                {
                    MessagingCenter.Send(this, "OkMessage", "Falha ao realizar a busca de vagas.");
                }

            }
            catch (Exception ex)
            {

                MessagingCenter.Send(this, "OkMessage", "Erro desconhecido, por favor, tente novamente mais tarde.");
            }
        }
    }
}
