/*
 * Builds the unit list in code over a SelecionarUbsViewModel made from the slots passed in. Each
 * row shows a unit's name and address and runs its own tap command, and the view model's
 * "OkMessage" messages appear as alerts.
 */
using App3.Models;
using App3.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// Health units of the chosen district, one row each; a tap opens that unit's dates and times.
    /// </summary>
    public class SelecionarUbs2 : ContentPage
    {
        public SelecionarUbs2(MsAgendamentoBind dadosAgendamento, UsuarioAutenticado usuarioAutenticado, List<Entidades.Siga.VwVagaAgendamento> listaVagas, List<MsAgendamentoBind> listaAgendamentos, bool eReagendar)
        {
            Title = "Selecione a UBS";
            // The view model receives the raw slots and builds ListaEstabelecimentoSaudeItem from
            // them. The page only displays that list.
            var viewModel = new SelecionarUbsViewModel(Navigation, dadosAgendamento, usuarioAutenticado, listaVagas, listaAgendamentos, eReagendar);
            BindingContext = viewModel;
            // Filtered by sender, so only this page's view model triggers its alerts.
            MessagingCenter.Subscribe<SelecionarUbsViewModel, string>(this, "OkMessage", async (sender, mensagem) => await DisplayAlert("Atenção", mensagem, "Ok"), viewModel);

            var lista = new ListView
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(() =>
                {
                    var celula = new TextCell();
                    celula.SetBinding(TextCell.TextProperty, nameof(EstabelecimentoSaudeItem.NomeEstabelecimentoSaude));
                    celula.SetBinding(TextCell.DetailProperty, nameof(EstabelecimentoSaudeItem.EnderecoEstabelecimentoSaude));
                    // The tap command comes from each row object, so it needs an ItemTappedCommand
                    // besides the name and address.
                    celula.SetBinding(TextCell.CommandProperty, nameof(EstabelecimentoSaudeItemBind.ItemTappedCommand));
                    return celula;
                })
            };
            // Bound by name, so whatever list the view model assigns there is what the page shows.
            lista.SetBinding(ListView.ItemsSourceProperty, nameof(SelecionarUbsViewModel.ListaEstabelecimentoSaudeItem));
            Content = lista;
        }
    }
}
