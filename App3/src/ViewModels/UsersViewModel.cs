/*
 * Backs the users screen with one command that pushes a new NewUserPage onto App.Navigator; each
 * read of the command property builds a new RelayCommand.
 */
using App3.Models;
using App3.Pages;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;

namespace App3.ViewModels
{
    public class UsersViewModel
    {
        #region Constructors
        public UsersViewModel()
        {
        }
        #endregion

        #region Commands
        public ICommand SetNewUserCommand
        {
            get
            {
                return new RelayCommand(SetNewUser);
            }
        }

        async void SetNewUser()
        {
            await App.Navigator.PushAsync(new NewUserPage());
        }
        #endregion
    }
}
