/*
 * Backs one settings-menu entry whose command navigates to the page named in PageName.
 */
using System.Windows.Input;
using App3.Services;
using GalaSoft.MvvmLight.Command;

namespace App3.ViewModels
{
    public class SettingItemViewModel
    {
        #region Attributes
        private NavigationService navigationService;
        #endregion

        #region Properties
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string PageName { get; set; }
        #endregion

        #region Constructor
        public SettingItemViewModel()
        {
            navigationService = new NavigationService();
        }
        #endregion
        #region Commands
        public ICommand NavigateCommand
        {
            get { return new RelayCommand(Navigate); }
        }

        /// <summary>
        /// The PageName string is passed unchanged to NavigationService, which decides the target
        /// page.
        /// </summary>
        private async void Navigate()
        {
           await navigationService.Navigate(PageName);
        }
        #endregion
    }
}
