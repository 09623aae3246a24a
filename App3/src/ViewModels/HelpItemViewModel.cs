/*
 * Describes one help entry by name and description. When its command runs, it navigates to the
 * page named in PageName through a NavigationService it creates itself.
 */
namespace App3.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using App3.Services;
    using GalaSoft.MvvmLight.Command;

    public class HelpItemViewModel
    {
        #region Services
        NavigationService navigationService;
        #endregion
        #region Properties
        /// <summary>
        /// None of these properties raise change notifications, so they must be set before the view
        /// binds to the item.
        /// </summary>
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string PageName { get; set; }
        #endregion
        #region Constructors
        public HelpItemViewModel()
        {
            navigationService = new NavigationService();
        }

        #endregion
        #region Commands
        public ICommand NavigateCommand
        {
            get
            {
                return new RelayCommand(Navigate);
            }
        }

        /// <summary>
        /// PageName is read when the command runs, so it can be assigned any time before the tap.
        /// </summary>
        async void Navigate()
        {
            await navigationService.Navigate(PageName);
        }
        #endregion
    }
}
