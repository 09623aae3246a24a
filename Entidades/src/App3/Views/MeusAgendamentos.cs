/*
 * Builds a ListView in code bound to MeusAgendamentosViewModel.ListaAgendamentos. Each row shows
 * the specialty and the status line, and a tap runs the row's own command. Alerts come from the
 * view model's "OkMessage" messages, and OnAppearing reloads the list.
 */
using App3.Models;
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// The user's appointments and waiting-list entries, fetched again each time the page shows.
    /// </summary>
    public class MeusAgendamentos : ContentPage
    {
        readonly MeusAgendamentosViewModel _viewModel;

        public MeusAgendamentos(UsuarioAutenticado usuarioAutenticado)
        {
            Title = "Meus Agendamentos";
            BindingContext = _viewModel = new MeusAgendamentosViewModel(Navigation, usuarioAutenticado);
            // Filtered by sender, so only this page's view model can raise its alerts.
            MessagingCenter.Subscribe<MeusAgendamentosViewModel, string>(this, "OkMessage", async (sender, mensagem) => await DisplayAlert("Agenda Fácil", mensagem, "Ok"), _viewModel);

            var lista = new ListView
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(() =>
                {
                    var celula = new TextCell();
                    // The dotted path reaches through MsAgendamento to the specialty name.
                    celula.SetBinding(TextCell.TextProperty, "MsAgendamento.EspecialidadeAgendaFacil");
                    celula.SetBinding(TextCell.DetailProperty, nameof(MsAgendamentoBind.Mensagem));
                    // Tapping the cell runs the command that BuscarAgendamentos attached to that
                    // row.
                    celula.SetBinding(TextCell.CommandProperty, nameof(MsAgendamentoBind.ItemTappedCommand));
                    return celula;
                })
            };
            // Bound by name, so the OnPropertyChanged raised after each fetch swaps in the new
            // list.
            lista.SetBinding(ListView.ItemsSourceProperty, nameof(MeusAgendamentosViewModel.ListaAgendamentos));
            Content = lista;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // This runs on the first show and again on return from the booking pages or a popped
            // alert, so changes made there appear.
            await _viewModel.BuscarAgendamentos();
        }
    }
}
