/*
 * Backs the terms page: its commands close the page, open a web address in the browser and start
 * an email, each taking its target from the command parameter. Navigation may pass an
 * isModalWindow flag, which Initialize reads and exposes with change notification so the view can
 * adapt to being shown modally. The navigated-to and navigated-from callbacks do nothing.
 */
using Prism.Mvvm;
using Prism.Navigation;
using App3.Resources;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Email = Xamarin.Essentials.Email;
using Xamarin.Essentials;

namespace App3.ViewModels
{
   public class TermsViewModel : BindableBase, INavigationAware, IInitialize
    {

        #region Private Properties
        INavigationService _navigationService;
        private bool _isModalWindow;
        #endregion

        #region Public Members

        public bool IsModalWindow
        {
            get => _isModalWindow;
            set 
            { 
                _isModalWindow = value;
                RaisePropertyChanged("IsModalWindow");
            }
        }

        public Command CloseCommand
        {
            get;
            set;
        }

        public Command OpenSiteCommand
        {
            get;
            set;
        }

        public Command OpenEmailCommand
        {
            get;
            set;
        }
        #endregion

        #region Public Methods
        public TermsViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            CloseCommand = new Command(Close);
            OpenSiteCommand = new Command(OpenSite);
            OpenEmailCommand = new Command(OpenEmail);
        }

        #endregion

        #region Command Methods
        private void Close(object obj)
        {
            var navigationParameters = new NavigationParameters();
            // Goes back modally without awaiting, so the command returns before navigation ends.
            _navigationService.GoBackAsync(useModalNavigation: true);
        }

        /// <summary>
        /// The parameter's text must form an absolute URI; it is opened through the
        /// Xamarin.Essentials Browser without awaiting.
        /// </summary>
        public void OpenSite(object obj)
        {
            Browser.OpenAsync(new Uri(obj.ToString()));
        }

        /// <summary>
        /// Opens the device mail composer with one recipient, the parameter's text, and an empty
        /// subject and body.
        /// </summary>
        public async void OpenEmail(object obj)
        {
            var recipients = new List<string> { obj.ToString() };
            await Email.ComposeAsync(new EmailMessage()
            {
                Subject = "",
                Body = "",
                To = recipients})

;}
        #endregion
        #region INavigation
        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Prism calls this once when the page is created, before OnNavigatedTo. A null parameter
        /// set or a missing entry leaves IsModalWindow false.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("isModalWindow", out bool isModal))
                {
                    IsModalWindow = isModal;
                }
            }
        }
        #endregion

    }

}
