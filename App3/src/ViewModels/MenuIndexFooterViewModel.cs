/*
 * Backs the footer of the index menu with two commands. One pushes a new HelpPage onto
 * App.Navigator; the other asks its NavigationService to log out.
 */
namespace App3.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using App3.Pages;
    using App3.Services;
    using GalaSoft.MvvmLight.Command;
    using Xamarin.Forms;

    public class MenuIndexFooterViewModel
    {
        #region Commands
        public ICommand HelpPageCommand
        {
            get
            {
                return new RelayCommand(HelpPage);
            }
        }

        async void HelpPage()
        {
            // Creates a fresh HelpPage on every run.
            await App.Navigator.PushAsync(new HelpPage());
        }

        public ICommand LoginPageCommand
        {
            get
            {
                return new RelayCommand(LoginPage);
            }
        }

        void LoginPage()
        {
            // navigationService is assigned in the constructor, so it is set before any command
            // can run.
            navigationService.Logout();
        }
        #endregion

        #region Services
        NavigationService navigationService;
        #endregion
        #region Constructors
        public MenuIndexFooterViewModel()
        {
            navigationService = new NavigationService();
        }
        #endregion
    }
}
