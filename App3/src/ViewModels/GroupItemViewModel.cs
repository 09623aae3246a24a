/*
 * Turns a group into a bindable list item: it inherits the Group model's fields and adds a
 * selection command for the view to bind.
 */
using App3.Infrastructure;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Xamarin.Forms;
using App3.Models;
using App3.Pages;


namespace App3.ViewModels
{
    public class GroupItemViewModel:Group
    {
        #region Constructor
        public GroupItemViewModel()
        {
        }
        #endregion

        #region Comandos
        /// <summary>
        /// Each read of this property returns a new RelayCommand instance.
        /// </summary>
        public ICommand SelectGroupCommand
        {
            get
            {
                return new RelayCommand(SelectGroup);
            }
        }

        private void SelectGroup()
        {
        } 
        #endregion
    }
}
