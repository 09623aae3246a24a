/*
 * Represents one entry of an index menu: display texts plus a PageName. Its command passes
 * PageName to its own NavigationService instance, which resolves the target page.
 */
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MenuIndexItemViewModel
    {
        private NavigationService navigationService;

        public string DisplayTitle { get; set; }

        public string DisplayNumber { get; set; }

        public string DisplayText { get; set; }

        public string PageName { get; set; }

        public MenuIndexItemViewModel()
        {
            navigationService = new NavigationService();
        }


        public System.Windows.Input.ICommand NavigateCommand
        {
            get
            {
                return new RelayCommand(Navigate);
            }
        }

        /// <summary>
        /// The navigation is awaited inside async void, so failures cannot reach the command's
        /// caller.
        /// </summary>
        async void Navigate()
        {
            await navigationService.Navigate(PageName);
        }
    }
}
