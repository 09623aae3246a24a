/*
 * Handles the sign-out popup. The sign-out command signs the account out, clears the local
 * database, cached cards and session, turns the geofence off and logs an analytics event. It then
 * closes the popup and resets navigation to the root page with the sign-in tab selected. Cancel
 * only goes back.
 */
using App3.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Newtonsoft.Json;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;
using App3.Helpers;
using App3.Resources;

namespace App3.ViewModels
{
    public class SignOutPopupViewModel : BindableBase
    {
        public Command SignOutCommand { get; set; }
        public Command CancelCommand { get; set; }

        private readonly INavigationService _navigationService;
        private readonly App3.Interfaces.ILocalDB _localDb;
        private readonly IGeofence _geofence;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;
        private readonly ICardService _cardService;
        private readonly ISession _session;

        public SignOutPopupViewModel(INavigationService navigation, ILocalDB localDb, IAccountHelper accountHelper, IGeofence geofence, IAuditor auditor,
            ICardService cardService, ISession session)
        {
            _navigationService = navigation;
            _localDb = localDb;
            _accountHelper = accountHelper;
            _geofence = geofence;
            _auditor = auditor;
            _cardService = cardService;
            _session = session;

            SignOutCommand = new Command(SignOut);
            CancelCommand = new Command(Cancel);
        }

        private void Cancel(object obj)
        {
            _navigationService.GoBackAsync();
        }

        private async void SignOut(object obj)
        {
            // The account sign-out runs first, and every local store is cleared after it, so
            // nothing from the old account stays on the device.
            _accountHelper.SignOut();

            _localDb.ClearAll();
            _cardService.FlushCards();
            _session.Flush();
            _geofence.TurnOff();

            _auditor.LogEvent(AnalyticsEvents.SignedOutAccount, null);

            // The popup is removed from the popup plugin's stack before the Prism navigation, so
            // it does not remain over the new page.
            await PopupNavigation.Instance.PopAsync();
            // In Prism a leading "/" makes the navigation absolute and replaces the stack. The
            // query tells the root page to open the AccountSignIn tab and that a sign-out just
            // happened.
            await _navigationService.NavigateAsync("/" + AppSettings.GetRootPage() 
                + "&selectedTab=AccountSignIn&isSignedOut=true");
        }
    }
}
