/*
 * A popup view model that sets the search location from a typed ZIP code or from the device
 * location. The constructor seeds the entry from the session's CurrentZip. It shows the
 * default-location checkbox only when signed in, and pre-ticks it when no default has been chosen.
 * Both paths save the choice to the session, may update the account's default location, and return
 * through Return with the "zipcode" navigation parameter.
 */
using System;
using System.Threading.Tasks;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EditLocationPopupPageViewModel : BindableBase
    {
        private readonly ISession _session;
        private readonly INavigationService _navigationService;
        private readonly ILocation _location;
        private readonly IAccountHelper _accountHelper;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Session ZIP at construction time; in this class it only seeds ZIPCode.
        /// </summary>
        protected string _originalZipCode;
        public EditLocationPopupPageViewModel(ISession session, INavigationService navService, ILocation location
            , IAccountHelper accountHelper, IEventAggregator eventAggregator)
        {
            _navigationService = navService;
            _location = location;
            _session = session;
            _accountHelper = accountHelper;
            _eventAggregator = eventAggregator;
            SetZipCodeCommand = new Command(a => SetZipCode(),CanSetZipCode);
            LocationCommand = new Command(a => UseLocation());
            OnEntryFocusedCommand = new Command(OnEntryFocused);

            ShowErrorMessage = false;
            _originalZipCode = _session.Get<string>(SessionKeys.CurrentZip);
            ZIPCode = _originalZipCode;
            ShowDefaultCheckbox = _accountHelper.IsSignedIn;
            SetAsDefaultLocation = _accountHelper.IsSignedIn && _accountHelper.DefaultLocation == DefaultLocationChoice.NoSelection;
        }

        #region Observable Property

        private string _zipCode;
        public string ZIPCode
        {
            get => _zipCode;
            set => SetProperty(ref _zipCode, value);
        }

        private bool _entryIsValid;
        private bool _showErrorMessage;

        #endregion

        #region Commands

        public Command SetZipCodeCommand { get; set; }

        public Command LocationCommand { get; set; }

        public Command OnEntryFocusedCommand { get; set; }

        #endregion

        #region Bindable Properties
        /// <summary>
        /// Set from outside this class; the setter refreshes SetZipCodeCommand's enabled state but
        /// raises no property change of its own.
        /// </summary>
        public bool EntryIsValid
        {
            get => _entryIsValid;
            set
            {
                _entryIsValid = value;
                SetZipCodeCommand.ChangeCanExecute();
            }
        }
        public bool ShowErrorMessage
        {
            get => _showErrorMessage;
            set
            {
                _showErrorMessage = value;
                RaisePropertyChanged("ShowErrorMessage");
            }
        }

        /// <summary>
        /// Fixed at construction and raises no change notification.
        /// </summary>
        public bool ShowDefaultCheckbox { get; set; }

        private bool _setAsDefaultLocation;
        public bool SetAsDefaultLocation
        {
            get { return _setAsDefaultLocation; }
            set { SetProperty(ref _setAsDefaultLocation, value); }
        }

        #endregion

        /// <summary>
        /// Clears the "Current" placeholder, in any letter case, when the entry gains focus; a null
        /// entry is left alone through the ?? false.
        /// </summary>
        private void OnEntryFocused(object obj)
        {
            if (ZIPCode?.Equals("Current", StringComparison.InvariantCultureIgnoreCase) ?? false)
            {
                ZIPCode = null;
            }
        }
        
        /// <summary>
        /// Runs at most once per popup after a successful lookup. Coordinates count as unavailable
        /// when either is zero, so (0, 12.3) does nothing. On success it stores "Current" as the
        /// ZIP and, if ticked, makes current location the account default.
        /// </summary>
        private async Task UseLocation()
        {
            if (!_isUsingLocation)
            {
                var (lat, lng) = await _location.GetSessionLocation();
                if (lng != 0 && lat != 0)
                {
                    _isUsingLocation = true;
                    ZIPCode = "Current";
                    _session.Save(SessionKeys.HasLocation, true);
                    _session.Save(SessionKeys.CurrentZip, ZIPCode);
                    if (SetAsDefaultLocation)
                    {
                        _accountHelper.UpdateDefaultLocation(DefaultLocationChoice.CurrentLocation);
                    }
                    Return();
                }
            }
        }

        private bool _isUsingLocation;

        #region Command Methods
        protected virtual bool CanSetZipCode(object arg)
        {
            return EntryIsValid;
        }

        /// <summary>
        /// An entry is saved only when it is "Current" or parses as an int. The string itself is
        /// stored, so "02139" keeps its leading zero. The following check reads the session flag
        /// rather than that outcome, so a location saved earlier also lets a rejected entry
        /// continue.
        /// </summary>
        private async Task SetZipCode()
        {
            int integerZip = 0;
            if (ZIPCode.Equals("Current", StringComparison.InvariantCultureIgnoreCase) || (!string.IsNullOrEmpty(ZIPCode) && int.TryParse(ZIPCode, out integerZip)))
            {
                _session.Save(SessionKeys.CurrentZip, ZIPCode);
                _session.Save(SessionKeys.HasLocation, true);
                
            }
            if (!_session.Get<bool>(SessionKeys.HasLocation))
            {
                ShowErrorMessage = true;
                return;
            }

            // ProfileZip is tested after CurrentLocation and overrides it. Only OtherZip passes
            // the ZIP; the other choices pass null. Example: account Zip 10001 and entry 10001
            // give ProfileZip with no ZIP; entry 10002 gives OtherZip with "10002".
            if (SetAsDefaultLocation)
            {
                DefaultLocationChoice choice = DefaultLocationChoice.OtherZip;
                string defaultZip = null;

                if (ZIPCode.Equals("Current", StringComparison.InvariantCultureIgnoreCase))
                {
                    choice = DefaultLocationChoice.CurrentLocation;
                }
                if (ZIPCode.Equals(_accountHelper.Zip))
                {
                    choice = DefaultLocationChoice.ProfileZip;
                }

                if (choice == DefaultLocationChoice.OtherZip)
                {
                    defaultZip = ZIPCode;
                }

                _accountHelper.UpdateDefaultLocation(choice, defaultZip);
                _eventAggregator.GetEvent<DefaultLocationChangedEvent>().Publish();
            }

            Return();
        }

        /// <summary>
        /// Sends the final entry back, which is "Current" after UseLocation.
        /// </summary>
        private void Return()
        {
            NavigationParameters param = new NavigationParameters();
            param.Add("zipcode", ZIPCode);
            _ = _navigationService.GoBackAsync(param);
        }

        #endregion
    }
}
