/*
 * Builds the page in code around a fresh AlterarSenhaViewModel that gets this page's Navigation
 * and a DialogService. Three masked entries feed the view model's password properties. The button
 * runs its AlterarSenhaCommand, and messages the view model sends under "OkMessage" appear as
 * alerts titled "Atenção".
 */
using App3.Models;
using App3.Service;
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// The current password, the new one twice, and a button that changes it; the view model's
    /// messages show as alerts.
    /// </summary>
    public class AlterarSenha : ContentPage
    {
        public AlterarSenha(UsuarioAutenticado usuarioAutenticado)
        {
            Title = "Alterar Senha";
            var viewModel = new AlterarSenhaViewModel(Navigation, new DialogService(), usuarioAutenticado);
            BindingContext = viewModel;
            // The last argument filters by sender, so only messages from this page's own view
            // model reach its alert.
            MessagingCenter.Subscribe<AlterarSenhaViewModel, string>(this, "OkMessage", async (sender, mensagem) => await DisplayAlert("Atenção", mensagem, "Ok"), viewModel);

            var alterar = new Button { Text = "Alterar Senha" };
            alterar.SetBinding(Button.CommandProperty, nameof(AlterarSenhaViewModel.AlterarSenhaCommand));
            Content = new StackLayout
            {
                Margin = new Thickness(20),
                Children =
                {
                    CampoSenha("Senha Atual", nameof(AlterarSenhaViewModel.SenhaAtual)),
                    CampoSenha("Senha Nova", nameof(AlterarSenhaViewModel.SenhaNova)),
                    CampoSenha("Confirmação Senha Nova", nameof(AlterarSenhaViewModel.SenhaNovaConfirmacao)),
                    alterar
                }
            };
        }

        /// <summary>
        /// Entry.Text binds two-way by default, so typing writes straight into the view model
        /// property named by caminho.
        /// </summary>
        static Entry CampoSenha(string descricao, string caminho)
        {
            var campo = new Entry { Placeholder = descricao, IsPassword = true };
            campo.SetBinding(Entry.TextProperty, caminho);
            return campo;
        }
    }
}
