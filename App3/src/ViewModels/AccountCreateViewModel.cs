/*
 * Collects sign-up details, keeps account creation disabled until every field's validity flag is
 * true, and submits them to the web API. On success it logs in with the same credentials, stores
 * the account and, in the add-medication flow, saves the drug and pharmacy held in session. It
 * then moves to the success screen and passes the flow flag on. A username-in-use result sets
 * UserNameInUse for the view to show, and any exception is logged and swallowed.
 */
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using App.Common.WebApi;
using App3.Interfaces;
using App3.DataAccess.ServiceModels;
using System.Linq.Expressions;
using App3.Resources;
using FFImageLoading.Svg.Forms;
using App3.CustomControls;
using Prism.Events;
using App3.Events;
using App3.DataAccess.LocalDB.EntityModels;
using App3.SharedClasses;

namespace App3.ViewModels
{
    public class AccountCreateViewModel : BindableBase, INavigationAware, INavigatedAware
    {
        private readonly INavigationService _navigationService;
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly IAccountHelper _accountHelper;
        private readonly ISession _session;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAuditor _auditor;

        #region properties
        private bool _userNameInUse;
        public bool UserNameInUse
        {
            get { return _userNameInUse; }
            // Raises change notification so the view can react; CreateAccount clears it at the
            // start of every attempt.
            set { _userNameInUse = value; RaisePropertyChanged(); }
        }

        public string FirstNameEntry { get; set; }

        private bool _firstNameEntryIsValid;
        public bool FirstNameEntryIsValid
        {
            get { return _firstNameEntryIsValid; }
            // Like the other validity setters, this raises no PropertyChanged; it only makes
            // CreateAccountCommand re-query CanSaveChanges so the button's enabled state follows
            // the flags.
            set { _firstNameEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        public string LastNameEntry { get; set; }

        private bool _lastNameEntryIsValid;
        public bool LastNameEntryIsValid
        {
            get { return _lastNameEntryIsValid; }
            set { _lastNameEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        public string EmailEntry { get; set; }

        private bool _emailEntryIsValid;
        public bool EmailEntryIsValid
        {
            get { return _emailEntryIsValid; }
            set { _emailEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        public string ZipCodeEntry { get; set; }

        private bool _zipCodeEntryIsValid;
        public bool ZipCodeEntryIsValid
        {
            get { return _zipCodeEntryIsValid; }
            set { _zipCodeEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        private string _passwordEntry;
        public string PasswordEntry
        {
            get { return _passwordEntry; }
            // Unlike the other entry fields, the password raises PropertyChanged when set.
            set { _passwordEntry = value; RaisePropertyChanged(); }
        }

        private bool _passwordEntryIsValid;
        public bool PasswordEntryIsValid
        {
            get { return _passwordEntryIsValid; }
            set { _passwordEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        /// <summary>
        /// This class never compares it to PasswordEntry; submission depends only on
        /// ConfirmPasswordEntryIsValid.
        /// </summary>
        public string ConfirmPasswordEntry { get; set; }

        private bool _confirmPasswordEntryIsValid;
        public bool ConfirmPasswordEntryIsValid
        {
            get { return _confirmPasswordEntryIsValid; }
            set { _confirmPasswordEntryIsValid = value; CreateAccountCommand.ChangeCanExecute(); }
        }

        public Command CreateAccountCommand { get; set; }
        public Command CloseCommand { get; set; }
        public Command OpenTermsCommand { get; set; }
        public Command NextCommand { get; set; }

        public bool AddedMedFlow { get; set; }
        #endregion

        public AccountCreateViewModel(INavigationService navigationService, IWebApiCaller<IApi> apiCaller,
            IAccountHelper accountHelper, ISession session, IEventAggregator eventAggregator, IAuditor auditor)
        {
            _navigationService = navigationService;
            _apiCaller = apiCaller;
            _accountHelper = accountHelper;
            _session = session;
            _eventAggregator = eventAggregator;
            _auditor = auditor;

            UserNameInUse = false;

            // Must be assigned before any validity flag is set, because those setters call
            // ChangeCanExecute on this command.
            CreateAccountCommand = new Command(CreateAccount, CanSaveChanges);
            CloseCommand = new Command(Close);
            OpenTermsCommand = new Command(OpenTerms);
            NextCommand = new Command(Next);
        }

        private void Next(object obj)
        {
            // The command parameter is the next field to focus; any other parameter type does
            // nothing.
            if (obj is CustomEntry)
            {
                ((CustomEntry)obj).Focus();
            }
        }

        private async void CreateAccount(object obj)
        {
            try
            {
                // Cleared first so an earlier in-use message goes away on a retry.
                UserNameInUse = false;

                // The email address is sent as the username, and the login call below reuses it.
                var req = new AccountRequestBM
                {
                    UserName = EmailEntry,
                    FirstName = FirstNameEntry,
                    LastName = LastNameEntry,
                    Password = PasswordEntry,
                    ZipCode = ZipCodeEntry
                };

                var acctResponse = await _apiCaller.CallMethodAsync(a => a.CreateAccount(req));

                // Any result other than Success or UsernameInUse leaves the screen as it is, with
                // no message.
                if (acctResponse.Result == AccountCreationResult.Success)
                {
                    // A null login response ends the attempt quietly, with no navigation and no
                    // saved account.
                    var loginResponse = await _apiCaller.CallMethodAsync(a => a.Login(new LoginRequestBM() { UserName = EmailEntry, Password = PasswordEntry }));
                    if(loginResponse != null)
                    {
                        _accountHelper.SetAccount(loginResponse);
                        
                        // Reads the drug and pharmacy stored under the temporary session keys,
                        // saves them to the new account, and publishes
                        // MedicationHistoryChangedEvent so subscribers can refresh.
                        if (AddedMedFlow)
                        {
                            SavedDrug tempDrug = _session.Get<SavedDrug>(SessionKeys.TempSavedDrug);
                            PharmacyData tempPharmacy = _session.Get<PharmacyData>(SessionKeys.TempSavedPharmacy);

                            _accountHelper.SavePrescription(tempDrug, tempPharmacy);
                            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
                        }

                        _auditor.LogEvent(AnalyticsEvents.CreatedAccount);
                        // The "../" prefix drops this page while pushing the success page. The
                        // bool is written as "True" or "False", which the success view model reads
                        // back with TryGetValue<bool>; for example, AddedMedFlow true gives
                        // "../AccountCreateSuccess?addedMed=True".
                        await _navigationService.NavigateAsync($"../AccountCreateSuccess?addedMed={AddedMedFlow}");
                    }
                }
                else if (acctResponse.Result == AccountCreationResult.UsernameInUse)
                {
                    UserNameInUse = true;
                }
            }
            catch (Exception e)
            {
                _auditor.LogException(e);
            }
        }

        private void Close(object obj)
        {
            // Goes back with no parameters, modally and animated; the returned task is not
            // awaited.
            _navigationService.GoBackAsync(null, true, true);
        }

        private async void OpenTerms(object obj)
        {
            // Shows the terms modally, wrapped in NavPage, and tells that page it is a modal
            // window.
            await _navigationService.NavigateAsync("NavPage/Terms?isModalWindow=True", null, true);
        }

        private bool CanSaveChanges(object obj)
        {
            // Enabled only when all six flags are true; for example, five valid fields plus an
            // invalid zip code keep the command disabled.
            return FirstNameEntryIsValid && LastNameEntryIsValid && EmailEntryIsValid && ZipCodeEntryIsValid && PasswordEntryIsValid && ConfirmPasswordEntryIsValid;
        }


        #region INavigation
        /// <summary>
        /// For INavigatedAware
        /// Called when the current Page is navigated away from
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// For INavigatedAware
        /// Called after the current Page is navigated to (aka Its a destination route)  
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Unlike the success screen, this stores any value present, so an explicit false also
            // resets the flag.
            if(parameters.TryGetValue<bool>("addedMed", out bool addedMedFlow))
            {
                AddedMedFlow = addedMedFlow;
            }
        }

        /// <summary>
        /// For INavigationAware
        /// Called before the current Page is navigated to
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
        #endregion
    }
}
