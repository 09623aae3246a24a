/*
 * A list-row view model for a user that inherits User's fields and exposes a select command, with
 * a new RelayCommand built on each read.
 */
using App3.Models;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;

namespace App3.ViewModels
{
    public class UserItemViewModel : User
    {
        #region Constructors
        public UserItemViewModel()
        {
        }
        #endregion

        #region Commands
        public ICommand SelectUserCommand
        {
            get
            {
                return new RelayCommand(SelectUser);
            }
        }

        void SelectUser()
        {

        }
        #endregion
    }
}
