/*
 * Backs the organizations screen with one command that pushes a NewOrganizationPage onto
 * App.Navigator. Unlike GroupsViewModel it holds no model fields, since it does not inherit
 * Organization.
 */
using App3.Models;
using App3.Pages;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class OrganizationsViewModel
    {
        #region Constructor
        public OrganizationsViewModel()
        {
           
        }
        #endregion

        #region Comandos
        public ICommand SetNewOrganizationCommand
        {
            get
            {
                return new RelayCommand(SetNewOrganization);
            }
        }

        private async void SetNewOrganization()
        {
            await App.Navigator.PushAsync(new NewOrganizationPage());

        }
        #endregion
    }
}
