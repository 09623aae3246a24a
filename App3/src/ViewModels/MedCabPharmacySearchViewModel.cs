/*
 * Backs a popup where the user picks a pharmacy for a prescription. The ZIP code, or "CURRENT" for
 * the device location, starts out from the session. Initialize loads the prescription from a
 * session entry named with a key suffix and starts a background search. Coming back from the
 * location popup runs Initialize again with the chosen ZIP. Each search replaces Pharmacies and
 * preselects the first result. Choosing a pharmacy saves the prescription's drug with that
 * pharmacy, publishes an event carrying the pharmacy and key, and closes; closing writes the
 * prescription back to the same session entry.
 */
using App.Common.ZalviDor.BusinessModels;
using App3.Interfaces;
using App3.SharedClasses;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using App3.Resources;
using App3.Events;
using App3.DataAccess.LocalDB.EntityModels;

namespace App3.ViewModels
{
    using String = System.String;

    public class MedCabPharmacySearchViewModel : BindableBase, INavigationAware, IInitialize
    {
        readonly IEventAggregator _eventAggregator;
        readonly IAuditor _auditor;
        readonly IAccountHelper _accountHelper;
        readonly ILocation _location;
        readonly ISearchService _searchService;
        readonly ISession _session;
        readonly INavigationService _navigation;
        string _originalZipCode;
        /// <summary>
        /// Suffix tying this popup to one prescription: the session entry is CurrentPrescription +
        /// "-" + _key, and the pharmacy event carries it too. It is set only when Initialize
        /// receives a "key" parameter.
        /// </summary>
        string _key;

        /// <summary>
        /// Set once a "zipcode" parameter arrives through Initialize. RunSearch uses it to decide
        /// whether an ask-every-time user must still be sent to the location popup.
        /// </summary>
        bool _didSetZip;
        Prescription _prescription;
        public Prescription Prescription
        {
            get
            {
                return _prescription;
            }
            set
            {
                SetProperty(ref _prescription, value);
            }
        }

        /// <summary>
        /// ChoosePharmacy reads this, so a selection must exist first; SelectLocation sets it and
        /// turns ShowButton on at the same time.
        /// </summary>
        private PharmacyLocation _selectedLocation;
        SearchInfo _searchInfo;
        public SearchInfo Search
        {
            get
            {
                return _searchInfo;
            }
            set
            {
                _searchInfo = value;
                // Unlike SetProperty, this raises the change notification even when the same
                // instance is assigned again.
                RaisePropertyChanged("Search");
            }
        }

        string _zipCode;
        public string ZIPCode
        {
            get
            {
                return _zipCode;
            }
            set
            {
                SetProperty(ref _zipCode, value);
            }
        }
        public Command SetZipCodeCommand { get; set; }
        public Command LocationCommand { get; set; }

        public bool ShowEditLink { get; set; }

        public Command EditDrugCommand { get; set; }

        /// <summary>
        /// Handle the completion of this popup
        /// </summary>
        public Command CloseCommand { get; set; }

        /// <summary>
        /// Option the user selected in the pharmacy list
        /// </summary>
        public Command SelectLocationCommand { get; set; }

        /// <summary>
        /// Handle the user selecting to use this pharmacy
        /// </summary>
        public Command ChoosePharmacyCommand { get; set; }

        /// <summary>
        /// Handle the user clicking back on the location link
        /// </summary>
        public Command EditLocationCommand { get; set; }

        private ObservableCollection<PharmacyLocation> _pharmacies;
        /// <summary>
        /// The list of pharmacies based on the search
        /// </summary>
        public ObservableCollection<PharmacyLocation> Pharmacies
        {
            get
            {
                return _pharmacies;
            }
            set
            {
                SetProperty(ref _pharmacies, value);
            }
        }

        private bool _showButton;
        public bool ShowButton
        {
            get
            {
                return _showButton;
            }
            set
            {
                SetProperty(ref _showButton, value);
            }
        }

        private string _locationText;
        public string LocationText
        {
            get
            {
                return _locationText;
            }
            set
            {
                SetProperty(ref _locationText, value);
            }
        }

        private string _locationIconSource;
        public string LocationIconSource
        {
            get
            {
                return _locationIconSource;
            }
            set
            {
                SetProperty(ref _locationIconSource, value);
            }
        }
        /// <summary>
        /// Colour map for the location icon: "#109AD6" becomes "#FFFFFF" while the current location
        /// is in use, and it is empty otherwise.
        /// </summary>
        private Dictionary<string, string> _locationImageSvgMap;
        public Dictionary<string, string> LocationImageSvgMap
        {
            get
            {
                return _locationImageSvgMap;
            }
            set
            {
                SetProperty(ref _locationImageSvgMap, value);
            }
        }

        private bool _entryIsValid;

        private bool _showErrorMessage;
        /// <summary>
        /// The setter stores the flag and re-evaluates SetZipCodeCommand, whose CanExecute returns
        /// this value; it raises no property change of its own.
        /// </summary>
        public bool EntryIsValid
        {
            get
            {
                return _entryIsValid;
            }
            set
            {
                _entryIsValid = value;
                SetZipCodeCommand.ChangeCanExecute();
            }
        }

        public bool ShowErrorMessage
        {
            get
            {
                return _showErrorMessage;
            }
            set
            {
                _showErrorMessage = value;
                RaisePropertyChanged("ShowErrorMessage");
            }
        }

        bool _isUsingLocation;
        /// <summary>
        /// A new dictionary mapping "#000000" to "#109AD6" is built on every read.
        /// </summary>
        public Dictionary<string, string> LocationReplaceMap
        {
            get
            {
                return new Dictionary<string, string> { { "#000000", "#109AD6" } };
            }
        }

        public MedCabPharmacySearchViewModel(ISession session, INavigationService navigation, ILocation location, IEventAggregator eventAggregator, IAccountHelper accountHelper, ISearchService searchService, IAuditor auditor)
        {
            _eventAggregator = eventAggregator;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _location = location;
            _session = session;
            _navigation = navigation;
            _searchService = searchService;

            Pharmacies = new ObservableCollection<PharmacyLocation>();

            CloseCommand = new Command(Close);
            SelectLocationCommand = new Command(SelectLocation);
            ChoosePharmacyCommand = new Command(ChoosePharmacy);

            EditLocationCommand = new Command(EditLocation);

            SetZipCodeCommand = new Command(SetZipCode, CanSetZipCode);
            // The Task returned by UseLocation isn't awaited, so executing the command returns
            // before the location lookup finishes.
            LocationCommand = new Command(async a => UseLocation(a));

            EditDrugCommand = new Command(EditDrug);

            ShowErrorMessage = false;

            _originalZipCode = _session.Get<string>(SessionKeys.CurrentZip);
            ZIPCode = _originalZipCode;


            // The null-conditional makes a missing ZIP count as not "CURRENT". Both branches set
            // the same icon path; only the colour map differs.
            if (ZIPCode?.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase) ?? false)
            {
                LocationImageSvgMap = new Dictionary<string, string>() { { "#109AD6", "#FFFFFF" } };
                LocationIconSource = "resource://App3.Svg.icon.crosshairs.svg";
            }
            else
            {
                LocationImageSvgMap = new Dictionary<string, string>();
                LocationIconSource = "resource://App3.Svg.icon.crosshairs.svg";
            }

            var tempZIP = _session.Get<string>(SessionKeys.CurrentZip);
            if (!String.IsNullOrEmpty(tempZIP))
            {
                LocationText = tempZIP.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase) ? Strings.Search_PharmLocationFormat : string.Format(Strings.Search_PharmLocationFormatZip, tempZIP);
            }
            else
            {
                // With no stored ZIP, the constructor opens the location popup straight away so
                // the user can supply one.
                _navigation.NavigateAsync(nameof(Views.EditLocationPopupPage));
            }


        }

        protected void EditDrug(Object obj)
        {
            _navigation.NavigateAsync(nameof(Views.EditDrugPopupPage));
        }

        /// <summary>
        /// Toggles between the device location and no location. Switching on needs both coordinates
        /// from GetSessionLocation to be non-zero; for example (0, 12.5) counts as unavailable and
        /// nothing changes. Switching off clears ZIPCode to an empty string.
        /// </summary>
        private async Task UseLocation(object obj)
        {
            if (!_isUsingLocation)
            {
                // try to grab the location
                var (lat, lon) = await _location.GetSessionLocation();
                if ((lat != 0) && (lon != 0))
                {
                    _isUsingLocation = true;

                    LocationImageSvgMap = new Dictionary<string, string>() { { "#109AD6", "#FFFFFF" } };
                    // The source is cleared and then set back to the same path because SetProperty
                    // only notifies on a changed value; this makes the binding reload the icon
                    // with the new colour map.
                    LocationIconSource = "";
                    LocationIconSource = "resource://App3.Svg.icon.crosshairs.svg";


                    ZIPCode = "CURRENT";
                }
            }
            else
            {
                _isUsingLocation = false;

                LocationImageSvgMap = new Dictionary<string, string>();
                LocationIconSource = "";
                LocationIconSource = "resource://App3.Svg.icon.crosshairs.svg";

                ZIPCode = "";
            }

        }

        private void ChoosePharmacy(Object obj)
        {
            // The selected location's coordinates are cast to double for PharmacyData.
            PharmacyData pharmacyData = new PharmacyData
            {
                Name = _selectedLocation.PharmacyName,
                Address1 = _selectedLocation.Address1,
                City = _selectedLocation.City,
                State = _selectedLocation.StateAbbreviation,
                ZipCode = _selectedLocation.PostalCode,
                PhoneNumber = _selectedLocation.BusinessPhoneDisplay,
                NABP = _selectedLocation.Nabp,
                Latitude = (double)_selectedLocation.Latitude,
                Longitude = (double)_selectedLocation.Longitude
            };
            // The drug from Prescription gets the chosen pharmacy's NABP and is marked active
            // before it is saved together with the pharmacy data.
            var savedDrug = Prescription.Drug;
            savedDrug.Nabp = _selectedLocation.Nabp;
            savedDrug.IsActive = true;
            _accountHelper.SavePrescription(savedDrug, pharmacyData);


            _eventAggregator.GetEvent<PrescriptionPharmacyUpdatedEvent>().Publish(new PrescriptionPharmacyUpdatedEventArgs(pharmacyData, _key));

            _auditor.LogEvent(AnalyticsEvents.MedCab_ChangedPharmacy);
            // Close also writes Prescription back to its key-suffixed session entry before going
            // back.
            Close(null);
        }

        private void SelectLocation(object obj)
        {
            _selectedLocation = (PharmacyLocation)obj;
            // Clears the flag on items currently in Pharmacies before marking the new one. When
            // RunSearch calls this, Pharmacies still holds the previous results, because the new
            // collection is assigned afterwards.
            foreach (var p in Pharmacies.Where(p => p.IsSelected)) p.IsSelected = false;
            _selectedLocation.IsSelected = true;

            ShowButton = true;
        }

        private void EditLocation(object obj)
        {
            _navigation.NavigateAsync(nameof(Views.EditLocationPopupPage));
        }

        private void Close(object obj)
        {
            NavigationParameters navigationParameters = new NavigationParameters();
            // This is the same entry Initialize read from, so the page that opened the popup can
            // read the prescription as it stands now.
            _session.Save(SessionKeys.CurrentPrescription+"-"+_key, Prescription);

            _navigation.GoBackAsync(null, true);
        }

        protected bool CanSetZipCode(Object arg)
        {
            return EntryIsValid;
        }

        private void SetZipCode(Object obj)
        {
            // Accepts "CURRENT" in any case, or a non-empty value that parses as an int. For
            // example, "02139" parses and the string is stored unchanged, while "abc" is not
            // stored. The check below reads HasLocation from the session, so a location stored
            // earlier still lets the search run.
            if (ZIPCode.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase) || (!String.IsNullOrEmpty(ZIPCode) && int.TryParse(ZIPCode, out int val)))
            {
                _session.Save(SessionKeys.CurrentZip, ZIPCode);
                _session.Save(SessionKeys.HasLocation, true);
            }

            var hasLocation = _session.Get<bool>(SessionKeys.HasLocation);
            if (hasLocation)
            {
                CompleteAction();
            }
            else
            {
                ShowErrorMessage = true;
            }
        }

        protected void CompleteAction()
        {
            // Starts the search on a thread-pool task without awaiting it.
            Task.Run(RunSearch);
        }

        /// <summary>
        /// Runs off the UI thread through Task.Run. Any exception is passed to the auditor, and the
        /// list stays as it was.
        /// </summary>
        private async Task RunSearch()
        {

            try
            {
                //if they didn't change the location, and they have a default location::ask every time, we need to show the popup.
                if (_accountHelper.DefaultLocation == DefaultLocationChoice.AskEveryTime && !_didSetZip)
                {
                    // After a one-second delay the location popup opens instead of a search. When
                    // that popup returns, OnNavigatedTo calls Initialize, which starts the search
                    // again.
                    await Task.Delay(1000);
                    EditLocation(null);
                    return;
                }

                // The search uses the prescription's pharmacy name. It falls back to
                // LowestPharmacyName when PharmacyName is null or empty.
                var pharmacyName = string.IsNullOrEmpty(Prescription.PharmacyName) ? Prescription.LowestPharmacyName : Prescription.PharmacyName;
                string zip = ZIPCode;

                decimal? userLat = null;
                decimal? userLon = null;

                // With "CURRENT", the search uses coordinates and no ZIP. The coordinates are read
                // from the session's CurrentLocation as a (double, double) tuple and converted to
                // decimal.
                if (ZIPCode.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    zip = null;
                    var (lat, lon) = _session.Get<(double, double)>(SessionKeys.CurrentLocation);
                    userLat = (decimal)lat;
                    userLon = (decimal)lon;
                }

                // Each result from the search service is wrapped in a PharmacyLocation.
                List<PharmacyLocation> locations = new List<PharmacyLocation>((await _searchService.Pharmacies(pharmacyName, zip, userLat, userLon)).Select(p => new PharmacyLocation(p)));

                // Preselecting the first result also shows the choose button. An empty result
                // leaves the earlier selection and button state untouched.
                PharmacyLocation selectedLocation = locations.FirstOrDefault();
                if (selectedLocation != null)
                {
                    SelectLocation(selectedLocation);
                }

                // Assigning a new collection instead of adding to the old one raises a single
                // property change for the whole list.
                Pharmacies = new ObservableCollection<PharmacyLocation>(locations);
            }
            catch (Exception e)
            {
                _auditor?.LogException(e);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The location popup hands its "zipcode" back to this page.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
                Initialize(parameters);
        }

        /// <summary>
        /// A "zipcode" parameter updates the label and ZIPCode and marks the ZIP as chosen. A "key"
        /// parameter reloads Prescription from the session entry CurrentPrescription + "-" + key.
        /// Any call with non-null parameters starts a new search, even when neither value is
        /// present.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue<string>("zipcode", out string zipCode))
                {
                    LocationText = zipCode.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase) ? Strings.Search_PharmLocationFormat : string.Format(Strings.Search_PharmLocationFormatZip, zipCode);
                    ZIPCode = zipCode;
                    _didSetZip = true;
                }

                if (parameters.TryGetValue<string>("key", out string key))
                {
                    _key = key;
                    this.Prescription = _session.Get<Prescription>(SessionKeys.CurrentPrescription + "-" + _key);
                }

                // The search starts after both parameters are applied, so it sees the new ZIP and
                // prescription.
                Task.Run(RunSearch);
            }
        }

    }

}
