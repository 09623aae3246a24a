/*
 * Builds the district list in code over a SelecionarDestritoViewModel made from the districts
 * already fetched. Each row shows the district name and runs its own tap command, and the view
 * model's "OkMessage" messages appear as alerts.
 */
using App3.Models;
using App3.ViewModels;
using Entidades;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// Districts with open slots, one row each; a tap opens the district's health units.
    /// </summary>
    public class SelecionarDestrito : ContentPage
    {
        public SelecionarDestrito(MsAgendamentoBind dadosAgendamento, UsuarioAutenticado usuarioAutenticado, List<MsAgendamentoBind> listaAgendamentos, List<VwVagaAgendamentoDistrito> listaDist, bool eReagendar)
        {
            Title = "Selecione o Distrito";
            // The page does not fetch anything itself; it hands the caller's listaDist and context
            // to a new view model that fills ListaDistrito.
            var viewModel = new SelecionarDestritoViewModel(Navigation, dadosAgendamento, usuarioAutenticado, listaAgendamentos, listaDist, eReagendar);
            BindingContext = viewModel;
            // Filtered by sender, so only this page's view model triggers its alerts.
            MessagingCenter.Subscribe<SelecionarDestritoViewModel, string>(this, "OkMessage", async (sender, mensagem) => await DisplayAlert("Atenção", mensagem, "Ok"), viewModel);

            var lista = new ListView
            {
                ItemTemplate = new DataTemplate(() =>
                {
                    var celula = new TextCell();
                    // Both binding paths are names only, so each row object needs an NmDistrito
                    // and an ItemTappedCommand property.
                    celula.SetBinding(TextCell.TextProperty, nameof(DistritoItem.NmDistrito));
                    celula.SetBinding(TextCell.CommandProperty, nameof(VwVagaAgendamentoDistritoBind.ItemTappedCommand));
                    return celula;
                })
            };
            // Bound by name to ListaDistrito on the view model rather than to listaDist directly.
            lista.SetBinding(ListView.ItemsSourceProperty, nameof(SelecionarDestritoViewModel.ListaDistrito));
            Content = lista;
        }
    }
}
