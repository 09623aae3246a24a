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
    /// The profile of the signed-in person, with the pharmacy reminders switch and sign-out.
    /// </summary>
    public class AccountEditProfileViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAccountHelper _accountHelper;
        private readonly IGeofence _geofence;
        private readonly IAuditor _auditor;
        private bool _remindersEnabled;

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string PhoneNumber { get; set; }
        public string PartnerCode { get; set; }

        public bool RemindersEnabled
        {
            get => _remindersEnabled;
            set
            {
                if (!SetProperty(ref _remindersEnabled, value)) return;
                _geofence.SetEnabledStatus(value);
                _auditor.LogEvent(value ? AnalyticsEvents.EnabledGeofence : AnalyticsEvents.DisabledGeofence);
                _eventAggregator.GetEvent<GeofencesUpdatedEvent>().Publish();
            }
        }

        public Command SaveCommand { get; }
        public Command SignOutCommand { get; }
        public Command CloseCommand { get; }

        public AccountEditProfileViewModel(INavigationService navigationService, IEventAggregator eventAggregator, IAccountHelper accountHelper, IGeofence geofence, IAuditor auditor)
        {
            _navigationService = navigationService;
            _eventAggregator = eventAggregator;
            _accountHelper = accountHelper;
            _geofence = geofence;
            _auditor = auditor;
            FirstName = accountHelper.FirstName;
            LastName = accountHelper.LastName;
            StreetAddress = accountHelper.StreetAddress;
            City = accountHelper.City;
            State = accountHelper.State;
            Zip = accountHelper.Zip;
            PhoneNumber = accountHelper.PhoneNumber;
            PartnerCode = accountHelper.PartnerCode;
            _remindersEnabled = geofence.HasBeenEnabled();
            SaveCommand = new Command(Save);
            SignOutCommand = new Command(() => _navigationService.NavigateAsync("SignOutPopup"));
            CloseCommand = new Command(() => _navigationService.GoBackAsync(null, true));
        }

        private void Save()
        {
            _accountHelper.UpdatePerson(FirstName, LastName, StreetAddress, City, State, Zip, PhoneNumber, PartnerCode);
            _auditor.LogEvent(AnalyticsEvents.UpdatedProfile);
            _navigationService.GoBackAsync(null, true);
        }
    }
}
