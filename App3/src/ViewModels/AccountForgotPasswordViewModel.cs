/*
 * Lets the user request a password reset by email. SubmitEmailCommand is enabled only while
 * EmailIsValid, which is set from outside this class, and it goes back only when the API call
 * returns true. Both it and CloseCommand go back passing SessionKeys.SuccessfullReset as true or
 * false, so the previous page can tell the two outcomes apart.
 */
using App.Common.WebApi;
using App3.Interfaces;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// Asks the web API to send a password reset for the entered email, then goes back to sign-in telling it so.
    /// </summary>
    public class AccountForgotPasswordViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly IAuditor _auditor;
        private bool _emailIsValid;

        public string EmailEntry { get; set; }
        /// <summary>
        /// Re-queries the submit command on every set, even when the value is unchanged.
        /// </summary>
        public bool EmailIsValid { get => _emailIsValid; set { SetProperty(ref _emailIsValid, value); SubmitEmailCommand.ChangeCanExecute(); } }
        public Command SubmitEmailCommand { get; }
        public Command CloseCommand { get; }

        public AccountForgotPasswordViewModel(INavigationService navigationService, IWebApiCaller<IApi> apiCaller, IAuditor auditor)
        {
            _navigationService = navigationService;
            _apiCaller = apiCaller;
            _auditor = auditor;
            SubmitEmailCommand = new Command(SubmitEmail, () => EmailIsValid);
            CloseCommand = new Command(() => GoBack(false));
        }

        private async void SubmitEmail()
        {
            // The attempt is logged before the call, so failed requests are counted too.
            _auditor.LogEvent(AnalyticsEvents.SubmitForgotPassword);
            if (await _apiCaller.CallMethodAsync(a => a.ForgotPassword(EmailEntry)))
                GoBack(true);
        }

        private void GoBack(bool reset) =>
            _navigationService.GoBackAsync(new NavigationParameters { { SessionKeys.SuccessfullReset, reset } }, true);
    }
}
