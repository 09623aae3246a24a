/*
 * Backs the help and feedback menu. One command opens the feedback form as a modal page. The other
 * builds the store link for the running platform and hands it to the operating system to open.
 */
using Prism.Mvvm;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class HelpFeedbackViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;

        #region Public Properties
       
        public Command ReviewCommand
        {
            get;
            set;
        }

        public Command FeedbackCommand
        {
            get;
            set;
        }
        #endregion

        public HelpFeedbackViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            ReviewCommand = new Command(this.SendToStore);
            FeedbackCommand = new Command(this.ShowFeedback);
        }

        #region Command Methods
        private void ShowFeedback(object obj)
        {
            // Opens the form modally and animated inside NavPage; the call is not awaited, so
            // navigation errors are not observed here.
            _navigationService.NavigateAsync("NavPage/HelpFeedbackForm", null, true, true);            
        }

        private void SendToStore(object obj)
        {
            string mobPlatform = Xamarin.Forms.Device.RuntimePlatform;
            string url;

            // Only iOS and Android have a store link; any other platform value leaves url as an
            // empty string.
            switch (mobPlatform)
            {
                case "iOS":
                    url = "https://itunes.apple.com/app/apple-store/idAPP_STORE_ID?pt=PROVIDER_TOKEN&ct=app&mt=8";
                    break;
                case "Android":
                    url = "https://play.google.com/store/apps/details?id=ANDROID_PACKAGE_ID&referrer=utm_source%3Dapp";
                    break;
                default:
                    url = string.Empty;
                    break;
            }

            Xamarin.Forms.Device.OpenUri(new Uri(url));
        }
        #endregion
    }
}
