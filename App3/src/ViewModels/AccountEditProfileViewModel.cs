/*
 * Copies the account's stored profile, partner code and default location, plus the geofence and
 * push states, into properties when the view model is constructed. The two switches take effect at
 * once through their setters. The text fields and the location choice reach the account only when
 * SaveCommand runs Save. Save writes the person, and it updates the default location and publishes
 * DefaultLocationChangedEvent only when the location differs; it then logs and navigates back.
 * SaveCommand is enabled only while PartnerCodeIsValid is true.
 */
using System.Collections.Generic;
using System.Linq;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// The profile of the signed-in person and partner code, the default search location, the notifications and
    /// pharmacy reminders switches, and sign-out.
    /// </summary>
    public class AccountEditProfileViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAccountHelper _accountHelper;
        private readonly IGeofence _geofence;
        private readonly IAuditor _auditor;
        private readonly IPushSupport _pushSupport;
        /// <summary>
        /// The picker index is a position in this array. The constructor turns the stored enum into
        /// an index by subtracting one, and Save turns it back by indexing here. The round trip
        /// returns the same choice only if this order follows the enum's numeric values from 1
        /// upward. IsOtherZip also relies on OtherZip sitting at index 2.
        /// </summary>
        private static readonly DefaultLocationChoice[] Choices =
            { DefaultLocationChoice.CurrentLocation, DefaultLocationChoice.ProfileZip, DefaultLocationChoice.OtherZip, DefaultLocationChoice.AskEveryTime };
        /// <summary>
        /// The partner code counts as valid until something sets PartnerCodeIsValid to false, so
        /// Save starts enabled.
        /// </summary>
        private bool _remindersEnabled, _notificationsEnabled, _partnerCodeIsValid = true;
        private int _locationChoiceIndex;

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PhoneNumber { get; set; }
        public string PartnerCode { get; set; }
        /// <summary>
        /// Every set, even with an unchanged value, makes the save command re-query its
        /// can-execute; no property change is raised here.
        /// </summary>
        public bool PartnerCodeIsValid { get => _partnerCodeIsValid; set { _partnerCodeIsValid = value; SaveCommand.ChangeCanExecute(); } }

        public List<string> LocationChoices { get; }
        public int LocationChoiceIndex
        {
            get => _locationChoiceIndex;
            // The IsOtherZip change is raised only when the index really changes.
            set { if (SetProperty(ref _locationChoiceIndex, value)) RaisePropertyChanged(nameof(IsOtherZip)); }
        }
        public bool IsOtherZip => LocationChoiceIndex == 2;
        public string DefaultZip { get; set; }

        public bool NotificationsEnabled
        {
            get => _notificationsEnabled;
            set
            {
                // Setting the current value again returns here, so push is enabled or disabled
                // only on an actual change.
                if (!SetProperty(ref _notificationsEnabled, value)) return;
                if (value) _pushSupport.Enable(); else _pushSupport.Disable();
            }
        }

        public bool RemindersEnabled
        {
            get => _remindersEnabled;
            set
            {
                if (!SetProperty(ref _remindersEnabled, value)) return;
                // The geofence state is set before the event is published, so subscribers read the
                // new state.
                _geofence.SetEnabledStatus(value);
                _auditor.LogEvent(value ? AnalyticsEvents.EnabledGeofence : AnalyticsEvents.DisabledGeofence);
                _eventAggregator.GetEvent<GeofencesUpdatedEvent>().Publish();
            }
        }

        public Command SaveCommand { get; }
        public Command SignOutCommand { get; }
        public Command CloseCommand { get; }

        public AccountEditProfileViewModel(INavigationService navigationService, IEventAggregator eventAggregator, IAccountHelper accountHelper, IGeofence geofence, IAuditor auditor,
            IPushSupport pushSupport, ILocalizedResource localizer)
        {
            _navigationService = navigationService;
            _eventAggregator = eventAggregator;
            _accountHelper = accountHelper;
            _geofence = geofence;
            _auditor = auditor;
            _pushSupport = pushSupport;
            FirstName = accountHelper.FirstName;
            LastName = accountHelper.LastName;
            StreetAddress = accountHelper.StreetAddress;
            City = accountHelper.City;
            State = accountHelper.State;
            Zip = accountHelper.Zip;
            PhoneNumber = accountHelper.PhoneNumber;
            PartnerCode = accountHelper.PartnerCode;
            // The backing fields are set directly so that loading the current states does not run
            // the setters' push, geofence, logging and event side effects.
            _remindersEnabled = geofence.HasBeenEnabled();
            _notificationsEnabled = pushSupport.IsEnabled;
            LocationChoices = Choices.Select(c => localizer.GetString("Profile_Location_" + c)).ToList();
            // Example: if CurrentLocation has the value 1, a stored ProfileZip gives index 1. A
            // stored value that gives -1 comes back from Save as NoSelection.
            _locationChoiceIndex = (int)accountHelper.DefaultLocation - 1;
            // A zip is kept only when the choice is OtherZip; any other choice starts with no zip
            // to edit.
            DefaultZip = accountHelper.DefaultLocation == DefaultLocationChoice.OtherZip ? accountHelper.DefaultLocationZip : null;
            SaveCommand = new Command(Save, () => PartnerCodeIsValid);
            SignOutCommand = new Command(() => _navigationService.NavigateAsync("SignOutPopup"));
            CloseCommand = new Command(() => _navigationService.GoBackAsync(null, true));
        }

        /// <summary>
        /// The profile, then a changed default location (the cabinet reprices for it); one account save carries both.
        /// </summary>
        private void Save()
        {
            _accountHelper.UpdatePerson(FirstName, LastName, StreetAddress, City, State, Zip, PhoneNumber, PartnerCode);
            var choice = LocationChoiceIndex < 0 ? DefaultLocationChoice.NoSelection : Choices[LocationChoiceIndex];
            // The zip is null for every choice except OtherZip, so an earlier other-zip value is
            // dropped when another choice is saved.
            var zip = IsOtherZip ? DefaultZip : null;
            // Because && binds tighter than ||, the zip is compared only when OtherZip is chosen.
            // An unchanged choice with the same zip skips both the update and the event.
            if (choice != _accountHelper.DefaultLocation || IsOtherZip && zip != _accountHelper.DefaultLocationZip)
            {
                _accountHelper.UpdateDefaultLocation(choice, zip);
                _eventAggregator.GetEvent<DefaultLocationChangedEvent>().Publish();
            }
            _auditor.LogEvent(AnalyticsEvents.UpdatedProfile);
            _navigationService.GoBackAsync(null, true);
        }
    }
}
