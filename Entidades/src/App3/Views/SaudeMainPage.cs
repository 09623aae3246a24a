/*
 * Builds the menu items in code, each with a name, an icon and a command that pushes a new page
 * for the signed-in user. A wrapping FlexLayout turns each item into a SaudeMainPageRenderIos tile
 * through BindableLayout.
 */
using App3.Models;
using App3.Service;
using App3.ViewModels;
using App3.Views.Render;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// The main menu: one SaudeMainPageRenderIos tile for each part of the app.
    /// </summary>
    public class SaudeMainPage : ContentPage
    {
        public SaudeMainPage(UsuarioAutenticado usuarioAutenticado)
        {
            Title = "Agenda Fácil";
            // Each command captures usuarioAutenticado and builds a fresh page on every tap. Meus
            // Dados gets its view model here, while the other two pages create their own.
            var itens = new List<ItemMenu>
            {
                new ItemMenu { Name = "Meus Dados", Icon = "meus_dados.png", ItemCommand = new Command(async () =>
                    await Navigation.PushAsync(new MeusDados { BindingContext = new MeusDadosViewModel(new DialogService(), usuarioAutenticado) })) },
                new ItemMenu { Name = "Alterar Senha", Icon = "alterar_senha.png", ItemCommand = new Command(async () =>
                    await Navigation.PushAsync(new AlterarSenha(usuarioAutenticado))) },
                new ItemMenu { Name = "Meus Agendamentos", Icon = "agendamentos.png", ItemCommand = new Command(async () =>
                    await Navigation.PushAsync(new MeusAgendamentos(usuarioAutenticado))) },
            };

            // Wrap lets the tiles flow onto new rows, and the ScrollView lets the rows run past
            // the screen.
            var menu = new FlexLayout { Wrap = FlexWrap.Wrap, JustifyContent = FlexJustify.SpaceAround };
            // BindableLayout creates one SaudeMainPageRenderIos per ItemMenu and sets that item as
            // its binding context.
            BindableLayout.SetItemTemplate(menu, new DataTemplate(typeof(SaudeMainPageRenderIos)));
            BindableLayout.SetItemsSource(menu, itens);
            Content = new ScrollView { Content = menu };
        }
    }
}
