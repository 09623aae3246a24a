/*
 * Backs the groups screen: its single command pushes a NewGroupPage onto the app-wide
 * App.Navigator, so the new-group form opens on top of the list.
 */
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using App3.Models;
using App3.Pages;
using App3.ViewModels;


namespace App3.ViewModels
{
    public class GroupsViewModel:Group
    {
        #region Constructor
        public GroupsViewModel()
        {

        }
        #endregion

        #region Comandos de Grupo
        public ICommand SetNewGroupCommand
        {
            get
            {
                return new RelayCommand(SetNewGroup);
            }
        }

        /// <summary>
        /// Declared async void so it fits the plain Action that RelayCommand takes.
        /// </summary>
        private async void SetNewGroup()
        {
            await App.Navigator.PushAsync(new NewGroupPage());

        }
        #endregion
    }

}
