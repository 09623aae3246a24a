/*
 * Lists the user's pharmacies grouped by chain name and lets each location turn geofence
 * monitoring on or off. Load pulls every pharmacy, groups the entries by Name into SavedPharmacy
 * objects, and gives each one a Location per entry. Load runs at construction and again on
 * medication-history, prescription-pharmacy and geofence-update events. Each Location holds the
 * IGeofence and IAuditor passed down from this view model. Toggling its IsGeofenceActive starts or
 * stops monitoring for that pharmacy and then reads back the real state.
 */
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using App3.SharedClasses;
using Prism.Events;
using App3.Events;
using App3.DataAccess;
using App3.DataAccess.LocalDB.EntityModels;
using App3.Interfaces;
using App3.Resources;
using App3.DataAccess.ServiceModels;
using App3.CustomControls;
using App3.Helpers;
using System.Runtime.CompilerServices;

namespace App3.ViewModels
{
    public class AccountPharmaciesViewModel : BindableBase
    {
        readonly INavigationService _navigationService;
        readonly IEventAggregator _eventAggregator;
        readonly IGeofence _geofence;
        readonly IAccountHelper _accountHelper;
        readonly IAuditor _auditor;

        private List<SavedPharmacy> _pharmacyList;
        public List<SavedPharmacy> PharmacyList
        {
            get => _pharmacyList;
            set => SetProperty(ref _pharmacyList, value);
        }

        /// <summary>
        /// Read once from IGeofence.IsEnabled in the constructor and not refreshed by Load.
        /// </summary>
        private bool _isGeofenceSupported;
        /// <summary>
        /// Refreshed on every Load from IGeofence.HasBeenEnabled.
        /// </summary>
        private bool _hasGeofenceEnabled;

        public Command GoToWalgreensCommand { get; set; }
        public Command EnableGeofenceCommand { get; set; }
        public Command ToggleGeofenceCommand { get; set; }

        public bool IsGeofenceSupported
        {
            get => _isGeofenceSupported;
            set => SetProperty(ref _isGeofenceSupported, value);
        }

        public bool HasGeofenceEnabled
        {
            get => _hasGeofenceEnabled;
            set => SetProperty(ref _hasGeofenceEnabled, value);
        }

        public AccountPharmaciesViewModel(INavigationService navigationService, IEventAggregator eventAggregator, IGeofence geofence, IAccountHelper accountHelper, IAuditor auditor)
        {
            _navigationService = navigationService;
            _eventAggregator = eventAggregator;
            _geofence = geofence;
            _accountHelper = accountHelper;
            _auditor = auditor;

            // Three events lead to the same full reload. The prescription-pharmacy event's
            // arguments are ignored by LoadPharmacy.
            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Subscribe(() => Load());

            _eventAggregator.GetEvent<PrescriptionPharmacyUpdatedEvent>().Subscribe(LoadPharmacy);
            _eventAggregator.GetEvent<GeofencesUpdatedEvent>().Subscribe(() => Load());

            GoToWalgreensCommand = new Command(GoToWalgreens);
            EnableGeofenceCommand = new Command(EnableGeofence);
            ToggleGeofenceCommand = new Command(ToggleGeofence);

            IsGeofenceSupported = _geofence.IsEnabled;

            Load();
        }

        private void LoadPharmacy(PrescriptionPharmacyUpdatedEventArgs obj)
        {
            Load();
        }

        private void ToggleGeofence(object obj)
        {

        }

        private void EnableGeofence(object obj)
        {
            // Sends the user to the profile editor as a modal page, where geofencing is turned on.
            _navigationService.NavigateAsync("NavPage/AccountEditProfile", isModal: true, animated: true);
        }

        private void GoToWalgreens(object obj)
        {
            _navigationService.NavigateAsync("WalgreensHome");
        }

        private async Task Load()
        {
            try
            {
                List<PharmacyData> pharmacies = await _accountHelper.GetPharmacies();

                // Entries with the same Name form one chain. For example, three entries named A, A
                // and B produce two SavedPharmacy items holding 2 and 1 locations, in first-seen
                // order.
                var pharmacyChains = pharmacies.GroupBy(p => p.Name).Select(c => new SavedPharmacy(c, _geofence, _auditor)).ToList();
                PharmacyList = pharmacyChains;

                HasGeofenceEnabled = _geofence.HasBeenEnabled();
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        /// <summary>
        /// One pharmacy chain: the shared name plus one Location per pharmacy entry in the group.
        /// </summary>
        public class SavedPharmacy : INotifyPropertyChanged
        {
            public string Name { get; set; }

            public List<Location> PharmacyLocations { get; set; }

            public SavedPharmacy()
            {

            }

            public SavedPharmacy(IGrouping<string, PharmacyData> chain, IGeofence geofence, IAuditor auditor)
            {
                Name = chain.Key;
                PharmacyLocations = chain.Select(l => new Location(l, geofence, auditor)).ToList();
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One pharmacy location with its address, the saved drug names tied to it, and a two-way
        /// binding to geofence monitoring for its NABP.
        /// </summary>
        public class Location : INotifyPropertyChanged
        {
            public string Address { get; set; }

            public List<string> DrugNames { get; set; }

            public PharmacyData Data { get; private set; }

            IGeofence _geofence;
            IAuditor _auditor;

            public bool IsGeofenceActive
            {
                get => _isGeofenceActive;
                set
                {
                    // The handler compares the new value with the old one, then sets the field to
                    // the real monitoring state it reads back.
                    OnIsGeofenceActiveChanged(value);
                    OnPropertyChanged();
                }
            }

            bool _isGeofenceActive;

            public Location()
            {

            }

            public Location(PharmacyData data, IGeofence geofence, IAuditor auditor)
            {
                _geofence = geofence;
                _auditor = auditor;

                // Joins the two address lines with a comma and a space.
                Address = data?.Address1 + ", " + data?.AddressLine2;
                DrugNames = data?.SavedDrugs;

                Data = data;
                // The initial state is written to the field directly, bypassing the setter, so
                // building a Location never starts or stops a geofence.
                _isGeofenceActive = _geofence.IsMonitoring(Data.NABP);
            }

            private void OnIsGeofenceActiveChanged(bool value)
            {
                // This compares against the old field value, because the setter has not stored the
                // new value yet. A repeated value does nothing, which avoids duplicate start or
                // stop calls and duplicate analytics events.
                if (value == IsGeofenceActive)
                    return;

                if (value)
                {
                    _geofence.StartGeofence(Data);
                    _auditor.LogEvent(AnalyticsEvents.GeofenceLocationOnPharms, null);
                }
                else
                {
                    _geofence.StopGeofence(Data);
                    _auditor.LogEvent(AnalyticsEvents.GeofenceLocationOffPharms, null);
                }

                // The field takes the monitoring state reported after the call rather than the
                // requested value. If starting fails, the toggle snaps back when the setter raises
                // PropertyChanged.
                _isGeofenceActive = _geofence.IsMonitoring(Data.NABP);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
