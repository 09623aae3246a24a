/*
 * Backs a popup whose InstallApp command sends the user to this app's store listing in the
 * external browser. The command runs OpenAppstore, which compares Device.RuntimePlatform and calls
 * OpenAppStore on iOS or OpenPlayStore on Android; on any other platform it only writes a console
 * line.
 */
using Prism.Navigation;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.ViewModels.Popups
{
    public class InstallZalviDorPopupViewModel
    {
        private readonly INavigationService _navigationService;

        public Command InstallApp { get; set; }

        public InstallZalviDorPopupViewModel(INavigationService navigation)
        {
            _navigationService = navigation;
            // Command(Action<object>) hands the bound CommandParameter to OpenAppstore, which
            // ignores it.
            InstallApp = new Command(OpenAppstore);
        }

        private void OpenAppstore(object obj)
        {
            System.Console.WriteLine("Open AppStore");
            if (Device.RuntimePlatform == Device.iOS)
            {
                OpenAppStore();
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                OpenPlayStore();
            }
        }

        /// <summary>
        /// Open the apps appstore page in the external browser
        /// </summary>
        public async void OpenAppStore()
        {
            // BrowserLaunchMode.External opens the link outside the app rather than in an in-app
            // browser view.
            await Browser.OpenAsync("https://apps.apple.com/us/app/example-pharmacy-app/id000000000",
                    BrowserLaunchMode.External);
        }

        /// <summary>
        /// Open the apps playstore page in the external browser
        /// </summary>
        public async void OpenPlayStore()
        {
            await Browser.OpenAsync("https://install.example/app",
                    BrowserLaunchMode.External);
        }
    }
}
