/*
 * Backs the page shown after feedback is sent: its only command goes back through modal
 * navigation, dismissing this page. The close handler is async void, so the command returns before
 * navigation completes.
 */
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class HelpFeedbackSuccessViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        #region Public Properties
        public Command CloseCommand
        {
            get;
            set;
        }
        #endregion
        public HelpFeedbackSuccessViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            CloseCommand = new Command(Close);
        }

        #region Command Methods
        private async void Close(object obj)
        {
            await _navigationService.GoBackAsync(useModalNavigation: true);
        }
        #endregion
    }
}
