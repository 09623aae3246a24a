/*
 * Fills the account tab from the account helper. Load builds the display name and the last-sync
 * text; it runs once in the constructor and again on every AccountSyncEvent and
 * ProfileChangedEvent. The menu is fixed at construction, with localized names, embedded SVG icons
 * and navigation targets.
 */
using System.Collections.Generic;
using App3.Events;
using App3.Interfaces;
using App3.SharedClasses;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using MenuItem = App3.SharedClasses.MenuItem;

namespace App3.ViewModels
{
    /// <summary>
    /// The account tab: the signed-in person's name, the account menu and when the account was last synced.
    /// </summary>
    public class AccountHomeViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IAccountHelper _accountHelper;
        private readonly ILocalizedResource _localizer;
        private string _name, _lastSync;

        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public string LastSync { get => _lastSync; set => SetProperty(ref _lastSync, value); }
        public List<MenuItem> MenuItems { get; }
        public Command EditProfileCommand { get; }
        public Command NavigateCommand { get; }

        public AccountHomeViewModel(INavigationService navigationService, IEventAggregator eventAggregator, IAccountHelper accountHelper, ILocalizedResource localizer)
        {
            _navigationService = navigationService;
            _accountHelper = accountHelper;
            _localizer = localizer;
            MenuItems = new List<MenuItem>
            {
                new MenuItem { Name = localizer.GetString("MedHistory_Title"), IconSource = "resource://App3.Svg.icon.calendar.svg", NavigationUrl = "AccountMedicationHistory" },
                new MenuItem { Name = localizer.GetString("SavedPharmacies_Title"), IconSource = "resource://App3.Svg.icon.location.svg", NavigationUrl = "AccountPharmacies" },
                new MenuItem { Name = localizer.GetString("Help_Title"), IconSource = "resource://App3.Svg.menu.faqs.svg", NavigationUrl = "HelpHome" },
                new MenuItem { Name = localizer.GetString("PopUp_SignOutTitle"), IconSource = "resource://App3.Svg.icon.account.svg", NavigationUrl = "SignOutPopup" },
            };
            EditProfileCommand = new Command(() => _navigationService.NavigateAsync("NavPage/AccountEditProfile", null, true));
            // The command parameter must be a string, because of the cast, and is handed to
            // navigation unchanged as the target.
            NavigateCommand = new Command(url => _navigationService.NavigateAsync((string)url));
            eventAggregator.GetEvent<AccountSyncEvent>().Subscribe(Load);
            eventAggregator.GetEvent<ProfileChangedEvent>().Subscribe(Load);
            Load();
        }

        private void Load()
        {
            // Trim drops the joining space when one name is empty; with neither name, Name is an
            // empty string.
            Name = $"{_accountHelper.FirstName} {_accountHelper.LastName}".Trim();
            // LastSync stays null until the account is fully loaded. After that, the localized
            // format receives the helper's LastSync as its first argument.
            LastSync = _accountHelper.IsFullyLoaded ? string.Format(_localizer.GetString("AccountHome_LastSyncFormat"), _accountHelper.LastSync) : null;
        }
    }
}
