/*
 * Signs a user in with a user name and password and then routes them back into the app. SignIn
 * sends a login request through the web API caller. When an account with at least one person comes
 * back, SignIn stores the account, clears cached cards and navigates to the root page. If the
 * sign-in was prompted by adding a medication, it first saves the pending drug and pharmacy from
 * the session. It then publishes MedicationHistoryChangedEvent so the medication and pharmacy
 * lists reload. Initialize sets which banners show and whether the page is modal. OnNavigatedTo
 * shows a password-reset notice only when returning from a successful reset.
 */
using Prism.Navigation;
using System;
using System.Linq;
using Xamarin.Forms;
using App.Common.WebApi;
using App3.Interfaces;
using App3.DataAccess.ServiceModels;
using Newtonsoft.Json.Serialization;
using System.Linq.Expressions;
using App3.Resources;
using Prism.Events;
using App3.Events;
using Prism.Mvvm;
using App3.Helpers;
using App3.CustomControls;
using App3.SharedClasses;
using Prism.Plugin.Popups;
using App3.DataAccess.LocalDB.EntityModels;

namespace App3.ViewModels
{
    public class AccountSignInViewModel : BindableBase, INavigationAware, IInitialize
    {
        readonly IWebApiCaller<IApi> _apiCaller;
        readonly INavigationService _navigationService;
        readonly IEventAggregator _eventAggregator;
        readonly ISession _session;
        readonly IAccountHelper _accountHelper;
        readonly IAuditor _auditor;
        readonly ICardService _cardService;

        private bool _passwordReset;
        public bool PasswordReset
        {
            get => _passwordReset;
            set { _passwordReset = value; RaisePropertyChanged(nameof(PasswordReset)); }
        }
        private bool _closeBox;
        public bool CloseBox
        {
            get => _closeBox;
            set { _closeBox = value; RaisePropertyChanged(nameof(CloseBox)); }
        }
        private bool _badLogin;
        public bool BadLogin
        {
            get => _badLogin;
            set { _badLogin = value; RaisePropertyChanged(nameof(BadLogin)); }
        }
        private string _userNameEntry;
        public string UserNameEntry
        {
            get => _userNameEntry;
            set { _userNameEntry = value; RaisePropertyChanged(nameof(UserNameEntry)); }
        }
        private bool _userNameIsValid;
        public bool UserNameIsValid
        {
            get => _userNameIsValid;
            // Re-evaluates SignInCommand on each change, because its CanExecute depends on both
            // validity flags.
            set { SetProperty(ref _userNameIsValid, value); SignInCommand.ChangeCanExecute(); }
        }
        private string _passwordEntry;
        public string PasswordEntry
        {
            get => _passwordEntry;
            set { _passwordEntry = value; RaisePropertyChanged(nameof(PasswordEntry)); }
        }
        private bool _passwordIsValid;
        public bool PasswordIsValid
        {
            get => _passwordIsValid;
            // Updating this flag refreshes the enabled state of SignInCommand.
            set { _passwordIsValid = value; SignInCommand.ChangeCanExecute(); }
        }
        private string _passwordResetText;
        public string PasswordResetText
        {
            get => _passwordResetText;
            set { _passwordResetText = value; RaisePropertyChanged(nameof(PasswordResetText)); }
        }

        private bool _showSignedOutMessage;
        public bool ShowSignedOutMessage
        {
            get => _showSignedOutMessage;
            set => SetProperty(ref _showSignedOutMessage, value);
        }

        private bool _showSignInToAddMedMessage;
        public bool ShowSignInToAddMedMessage
        {
            get => _showSignInToAddMedMessage;
            set => SetProperty(ref _showSignInToAddMedMessage, value);
        }

        private bool _isModalWindow;
        public bool IsModalWindow
        {
            get => _isModalWindow;
            set { _isModalWindow = value; RaisePropertyChanged(nameof(IsModalWindow)); }
        }

        public Command SignInCommand { get; set; }
        public Command ForgotPasswordCommand { get; set; }
        public Command CreateAccountCommand { get; set; }
        public Command GoToHelpCommand { get; set; }
        public Command CloseCommand { get; set; }

        public Command NextCommand { get; set; }

        public AccountSignInViewModel(INavigationService navigationService, IEventAggregator eventAggregator,
            ISession session, IWebApiCaller<IApi> apiCaller, IAccountHelper accountHelper, IAuditor auditor, ICardService cardService)
        {
            _navigationService = navigationService;
            _eventAggregator = eventAggregator;
            _apiCaller = apiCaller;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _cardService = cardService;

            _isModalWindow = false;
            BadLogin = false;
            PasswordReset = false;

            // CanSaveChanges gates the command, so sign-in stays disabled until both validity
            // flags are true.
            SignInCommand = new Command(SignIn, CanSaveChanges);
            ForgotPasswordCommand = new Command(OpenForgotPassword);
            CreateAccountCommand = new Command(CreateAccount);
            GoToHelpCommand = new Command(GoToHelp);
            CloseCommand = new Command(Close);
            NextCommand = new Command(Next);
        }

        /// <summary>
        /// Moves focus to the entry passed as the command parameter; any other parameter type is
        /// ignored.
        /// </summary>
        private void Next(object obj)
        {
            if(obj is CustomEntry)
            {
                ((CustomEntry)obj).Focus();
            }
        }

        private async void GoToHelp(object obj)
        {
            await _navigationService.NavigateAsync("HelpHome");
        }

        private async void SignIn(object obj)
        {
            try
            {
                // Clears any earlier error before trying. If either field is empty, nothing is
                // sent and BadLogin stays false.
                BadLogin = false;
                if (!string.IsNullOrEmpty(_userNameEntry) && !string.IsNullOrEmpty(_passwordEntry))
                {
                    LoginRequestBM loginRequest = new LoginRequestBM
                    {
                        UserName = _userNameEntry,
                        Password = _passwordEntry
                    };

                    // account login
                    AccountBM accountBM = await _apiCaller.CallMethodAsync(a => a.Login(loginRequest), true, false);

                    // A non-null account is not enough: the account must contain at least one
                    // person to count as a successful login.
                    if (accountBM != null && accountBM.People != null && accountBM.People.Any())
                    {
                        _auditor.LogEvent(AnalyticsEvents.SignedInAccount, null);
                        _accountHelper.SetAccount(accountBM);

                        // Cached cards are flushed after the new account is set, so cards from a
                        // previous session are not shown.
                        _cardService.FlushCards();

                        if (ShowSignInToAddMedMessage)
                        {
                            // These session values were stored before the user was sent here to
                            // sign in. SignIn saves them as a prescription for the new account.
                            SavedDrug drug = _session.Get<SavedDrug>(SessionKeys.TempSavedDrug);
                            PharmacyData pharmacy = _session.Get<PharmacyData>(SessionKeys.TempSavedPharmacy);

                            _accountHelper.SavePrescription(drug, pharmacy);

                            // The leading "/" makes this an absolute navigation, so the page stack
                            // is rebuilt from the root page.
                            _navigationService.NavigateAsync("/" + AppSettings.GetRootPage() + "&load=true");
                        }
                        else
                        {
                            string navigationPath = "/" + AppSettings.GetRootPage() + "&selectedTab=AccountHome";
                            _navigationService.NavigateAsync(navigationPath);
                        }

                        // Subscribers such as the medication history and pharmacy view models
                        // reload for the new account.
                        _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
                        // Returning here skips the BadLogin flag below, which is reached only when
                        // the response had no account or no people.
                        return;
                    }

                    BadLogin = true;
                }
            }
            catch (Exception e)
            {
                // An exception is logged and leaves BadLogin false, so a failed call shows no
                // bad-login message.
                _auditor.LogException(e);
            }
        }

        private async void OpenForgotPassword(object obj)
        {
            await _navigationService.NavigateAsync("NavPage/AccountForgotPassword", isModal: true, animated: true);
        }

        private async void CreateAccount(object obj)
        {
            // Passes the add-medication flag on, so account creation can continue the same
            // pending-medication flow.
            await _navigationService.NavigateAsync($"NavPage/AccountCreate?addedMed={ShowSignInToAddMedMessage}", isModal: true, animated: true);
        }

        private void Close(object obj)
        {
            NavigationParameters param = new NavigationParameters();
            // Closing passes SuccessfullReset as false back to the page below, so that page won't
            // show a reset notice.
            param.Add(SessionKeys.SuccessfullReset, false);

            _navigationService.GoBackAsync(param, isModal: true, animated: true);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        { }
        
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The notice shows only on back navigation that carries SuccessfullReset set to true.
            // Forward navigation, or a back navigation without that flag, clears it.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                if(parameters.GetValue<bool>(SessionKeys.SuccessfullReset))
                {
                    PasswordReset = true;
                }
                else
                {
                    PasswordReset = false;
                }
            }
            else
            { 
                PasswordReset = false; 
            }
        }

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // All three parameters are optional. A missing parameter leaves its flag at the
                // current value, which is false after construction.
                if(parameters.TryGetValue("addedMed", out bool addedMed))
                {
                    ShowSignInToAddMedMessage = addedMed;
                }

                if(parameters.TryGetValue("isSignedOut", out bool signOut))
                {
                    ShowSignedOutMessage = signOut;
                }

                if(parameters.TryGetValue("isModalWindow", out bool isModal))
                {
                    IsModalWindow = isModal;
                }
            }
        }

        /// <summary>
        /// Checks only the two validity flags, not the text fields; SignIn checks the text
        /// separately.
        /// </summary>
        private bool CanSaveChanges(object arg)
        {
            return UserNameIsValid && PasswordIsValid;
        }
    }
}
