/*
 * Wraps an organization as a bindable list item: it inherits the Organization model's fields and
 * adds a selection command. NewOrganizationViewModel creates these with the server-assigned id.
 */
using App3.Infrastructure;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Xamarin.Forms;
using App3.Models;
using App3.Pages;


namespace App3.ViewModels
{
    public class OrganizationItemViewModel : Organization
    {
        #region Constructor
        public OrganizationItemViewModel()
        {
        }
        #endregion

        #region Comandos
        public ICommand SelectOrganizationCommand
        {
            get
            {
                return new RelayCommand(SelectOrganization);
            }
        }

        private void SelectOrganization()
        {
        }
        #endregion
    }
}
