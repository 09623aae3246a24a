/*
 * Builds the sign-in form in code. Entrar first gets an access token from ApiAspNetUsers, then
 * uses it to fetch the user's profile as a UsuarioAutenticado. It stores the token on that user
 * and makes the main menu the app's root page.
 */
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using App3.Models;
using Apis.SaudeApis.V1.AgendaFacil;
using System;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// Sign-in with CPF and password: the token, then the user's profile, opens the main page.
    /// </summary>
    public class Login : ContentPage
    {
        readonly Entry _cpf = new Entry { Placeholder = "CPF", Keyboard = Keyboard.Numeric };
        readonly Entry _senha = new Entry { Placeholder = "Senha", IsPassword = true };

        public Login()
        {
            Title = "Agenda Fácil";
            var entrar = new Button { Text = "Entrar" };
            entrar.Clicked += Entrar;
            Content = new StackLayout { Margin = new Thickness(20), Children = { _cpf, _senha, entrar } };
        }

        async void Entrar(object sender, EventArgs e)
        {
            var api = new ApiAspNetUsers();
            // A blank CPF or an empty password skips the API call and counts as a failed sign-in,
            // just like an error token.
            var token = string.IsNullOrWhiteSpace(_cpf.Text) || string.IsNullOrEmpty(_senha.Text) ? null : await api.Token(_cpf.Text, _senha.Text);
            if (token == null || token.IsError)
            {
                await DisplayAlert("Atenção", "CPF ou senha inválidos.", "Ok");
                return;
            }

            // The profile request is authorised with the access token just obtained.
            var resposta = await api.InformacoesMobileUsuarioAutenticadoAsync(token.AccessToken, new MeInformacoesMobileUsuarioAutenticado());
            var usuarioAutenticado = await resposta.GetValueAsync<UsuarioAutenticado>();
            // Later pages pass UsuarioAutenticado.Token to every API call, so it is stored on the
            // user here.
            usuarioAutenticado.Token = token.AccessToken;
            // Replacing MainPage with a new NavigationPage makes the menu the root, so Back cannot
            // return to the sign-in form.
            Application.Current.MainPage = new NavigationPage(new SaudeMainPage(usuarioAutenticado));
        }
    }
}
