/*
 * Backs a menu of two entries, refill and transfer, each naming its page, and a NavigateCommand
 * that navigates to the page name given as the command parameter.
 */
using App3.Interfaces;
using App3.SharedClasses;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.Generic;
using System.Text;
using Xamarin.Forms;
using MenuItem = App3.SharedClasses.MenuItem;

namespace App3.ViewModels
{
    public class WalgreensHomeViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly ILocalizedResource _localizer;
        public Command NavigateCommand { get; set; }

        /// <summary>
        /// Rebuilt on every read, so names are localized at read time; nameof gives the bare page
        /// name that NavigateAsync receives.
        /// </summary>
        public List<MenuItem> MenuItems => new List<MenuItem>
        {
            new MenuItem
            {
                Name = _localizer.GetString("Walgreens_RefillTitle"),
                IconSource = "resource://App3.Svg.menu.walgreens.refill.svg",
                NavigationUrl = nameof(Views.WalgreensRefill)
            },
            new MenuItem
            {
                Name = _localizer.GetString("Walgreens_TransferTitle"),
                IconSource = "resource://App3.Svg.menu.walgreens.transfer.svg",
                NavigationUrl = nameof(Views.WalgreensTransfer)
            },
        };

        public WalgreensHomeViewModel(INavigationService navigationService, ILocalizedResource localizedResource)
        {
            _navigationService = navigationService;
            _localizer = localizedResource;
            NavigateCommand = new Command(Navigate);
        }

        private void Navigate(object obj)
        {
            // The parameter must be a string or null; a null or empty name does nothing, and any
            // other type throws on the cast.
            string url = (string)obj;
            if (!string.IsNullOrEmpty(url))
            {
                _navigationService.NavigateAsync(url);
            }
        }
    }
}
