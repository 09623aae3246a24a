/*
 * Lists pharmacy locations for a searched drug near the current zip code or device location, lets
 * the user pick one, and saves the drug with that pharmacy. Initialize loads the search and price
 * kept in session under the passed key, then RunSearch queries ISearchService, fills Pharmacies
 * and preselects the first result. SelectLocation keeps one location flagged and reveals the add
 * button. AddPrescription saves to the signed-in account and switches to the MedCab tab, or stores
 * the drug and pharmacy in session and opens sign-in. A zipcode returned on back navigation from
 * the location popup reruns the search.
 */
using App3.DataAccess.LocalDB.EntityModels;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using App3.Events;
using App3.Helpers;
using App3.Services;
using App3.Views;
using static App3.Views.TabPage;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class SearchPharmacyLocationsViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ISession _session;
        private readonly INavigationService _navigation;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;
        private readonly ISearchService _searchService;

        /// <summary>
        /// Set only by SelectLocation; AddPrescription reads it directly, so a location must have
        /// been chosen before the add command runs.
        /// </summary>
        private PharmacyLocation _selectedLocation;
        /// <summary>
        /// Taken from the "islowest" parameter and logged with the save event as "True" or "False".
        /// </summary>
        private bool _isLowestPricePharmacy;
        /// <summary>
        /// Taken from "fromMedCab"; chooses between updating an existing saved medication and
        /// adding a new one.
        /// </summary>
        private bool _isFromMedCabDetails;
        /// <summary>
        /// Taken from "scriptId" and copied to SavedDrug.PrescriptionId; stays 0 when the parameter
        /// never arrives.
        /// </summary>
        private long _prescriptionId;
        /// <summary>
        /// Suffix of the session keys that hold this search, and passed back in
        /// MedicationDetailsUpdatedEventArgs.
        /// </summary>
        private string _key;

        private string _pharmacyName;
        public string PharmacyName
        {
            get => _pharmacyName; 
            set => SetProperty(ref _pharmacyName, value);
        }

        private decimal? _price;
        public decimal? Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }
        
        private string _drugName;
        public string DrugName
        {
            get => _drugName;
            set => SetProperty(ref _drugName, value);
        }

        public Command AddPrescriptionCommand { get; set; }

        public Command SelectLocationCommand { get; set; }

        public Command CloseCommand { get; set; }

        public Command EditLocationCommand { get; set; }


        private SearchInfo _searchInfo;

        /// <summary>
        /// Unlike the other properties, this setter raises PropertyChanged even when the same
        /// instance is assigned again.
        /// </summary>
        public SearchInfo Search
        {
            get => _searchInfo;
            set
            {
                _searchInfo = value;
                RaisePropertyChanged(nameof(Search));
            }
        }


        private ObservableCollection<PharmacyLocation> _pharmacies;
        public ObservableCollection<PharmacyLocation> Pharmacies
        {
            get => _pharmacies; 
            set => SetProperty(ref _pharmacies, value);
        }

        private bool _showButton;
        public bool ShowButton
        {
            get => _showButton;
            set => SetProperty(ref _showButton, value);
        }
        private string _locationText;
        

        

        public string LocationText
        {
            get => _locationText;
            set => SetProperty(ref _locationText, value);
        }

        #region Theme Toming   

        /// <summary>
        /// Built anew on every read; maps one hex color to another for the location theming.
        /// </summary>
        public Dictionary<string, string> LocationReplaceMap => new Dictionary<string, string>
        {
            ["#000000"] = "#109AD6"
        };

        #endregion

        public SearchPharmacyLocationsViewModel(ISession session, INavigationService navService, IEventAggregator eventAggregator, IAccountHelper accountHelper, IAuditor auditor, ISearchService searchService)
        {
            Pharmacies = new ObservableCollection<PharmacyLocation>();
 
            _eventAggregator = eventAggregator;
            _session = session;
            _navigation = navService;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _searchService = searchService;
            CloseCommand = new Command(Close);
            AddPrescriptionCommand = new Command(AddPrescription);
            SelectLocationCommand = new Command(SelectLocation);
            EditLocationCommand = new Command(EditLocation);
            // A stored zip of "CURRENT" in any case means the device location is used, so the
            // generic label is shown instead of a zip; with no zip at all the location popup opens
            // so one can be set.
            var zip = _session.Get<string>(SessionKeys.CurrentZip);
            if (!string.IsNullOrEmpty(zip))
            {
                LocationText = string.Equals(zip, "CURRENT", StringComparison.InvariantCultureIgnoreCase) 
                    ? Strings.Search_PharmLocationFormat : string.Format(Strings.Search_PharmLocationFormatZip, zip);
            }
            else
            {
                _navigation.NavigateAsync(nameof(EditLocationPopupPage));
            }
        }

        private void Close(object obj)
        {
            // Hands the session's current zip back to the previous page under "zipcode"; it is
            // null if no zip was ever stored.
            var props = new NavigationParameters {{ "zipcode", _session.Get<string>(SessionKeys.CurrentZip) } };
            _navigation.GoBackAsync(props, true);

        }

        /// <summary>
        /// Saves the prescription to the app database or initiates the user sign up flow.
        /// </summary>
        private void AddPrescription(object obj)
        {
            // Name comes from PharmacyName, loaded from the search result, not from the selected
            // location; the location's latitude and longitude are cast to double.
            var pharmacy = new PharmacyData
            {
                Name = PharmacyName,
                Address1 = _selectedLocation.Address1,
                City = _selectedLocation.City,
                State = _selectedLocation.StateAbbreviation,
                ZipCode = _selectedLocation.PostalCode,
                PhoneNumber = _selectedLocation.BusinessPhoneDisplay,
                Latitude = (double)_selectedLocation.Latitude,
                Longitude = (double)_selectedLocation.Longitude,
                NABP = _selectedLocation.Nabp
            };

            var drug = new SavedDrug
            {
                Gpi = Search.GPI,
                NDC = Search.NDC,
                Name = Search.Name,
                Strength = Search.Strength,
                DoseForm = Search.DoseForm,
                AddedOn = DateTime.Now,
                IsActive = true,
                IsGeneric = Search.IsGeneric,
                Quantity = Search.Quantity,
                Nabp = _selectedLocation.Nabp,
                PrescriptionId = _prescriptionId
            };

            // DisplayQuantity is a string on SearchInfo: "30" becomes 30m, while a value that does
            // not parse leaves drug.DisplayQuantity at its default.
            if (decimal.TryParse(Search.DisplayQuantity, out var displayQuantity))
            {
                drug.DisplayQuantity = displayQuantity;
            }

            // Both signed-in branches call SavePrescription alike; they differ only in the
            // MedicationDetailsUpdatedEvent published for the details page and in the analytics
            // event name.
            if (_accountHelper.IsSignedIn)
            {
                // Update med history.
                if (_isFromMedCabDetails)
                {
                    _accountHelper.SavePrescription(drug, pharmacy);
                    // if updated from details page of medication, raise event so it can refresh the data
                    _eventAggregator.GetEvent<MedicationDetailsUpdatedEvent>().Publish(
                        new MedicationDetailsUpdatedEventArgs
                        {
                            Key = _key,
                            NewDrug = drug,
                            NewPharmacy = pharmacy
                        });
                    var properties = new Dictionary<string, string>
                    {
                        [AnalyticsEvents.Prop_PrescriptionStatus] = _isLowestPricePharmacy.ToString()
                    };
                    _auditor.LogEvent(AnalyticsEvents.UpdateSavedMedication, properties);
                }
                else
                {
                    // Add prescription to account
                    _accountHelper.SavePrescription(drug, pharmacy);
                    var properties = new Dictionary<string, string>
                    {
                        [AnalyticsEvents.Prop_PrescriptionStatus] = _isLowestPricePharmacy.ToString()
                    };
                    _auditor.LogEvent(AnalyticsEvents.AddedNewPrescription, properties);
                }
                // Published after either an add or an update, so subscribers learn the history
                // changed in both cases.
                _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
                // Parsed as a query string, giving one parameter clearSearch with the value
                // "true".
                var prms = new NavigationParameters("clearSearch=true");

                _navigation.GoBackAsync(prms, true);
                // Runs right after the back navigation is started, without awaiting it, and
                // switches the main tabs to the MedCab index.
                MasterPage.ChangeToPageIndex((int)TabNavigation.TabIndex.MedCab);
            }
            else
            {
                // Prompt to sign up.
                _session.Save(SessionKeys.TempSavedDrug, drug);
                // The unsaved drug and pharmacy are parked in session under the TempSaved keys
                // before the sign-in page opens modally with addedMed=True and isModalWindow=True.
                _session.Save(SessionKeys.TempSavedPharmacy, pharmacy);

                _navigation.NavigateAsync("NavPage/AccountSignIn?addedMed=True&isModalWindow=True", 
                    useModalNavigation: true);
            }
        }

        private async Task RunSearch()
        {
            try
            {
                var zip = _session.Get<string>(SessionKeys.CurrentZip);
                
                var pharmacyName = PharmacyName;
                string currentZip = zip;
                decimal? latitude = null;
                decimal? longitude = null;

                // A null zip or "CURRENT" searches by the stored device coordinates with no zip; a
                // zip such as "30301" is sent as currentZip with null latitude and longitude.
                if ((zip?.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase) ?? true))
                {
                    currentZip = null;
                    (double lat, double longt) _searchLocation = _session.Get<(double lat, double longt)>(SessionKeys.CurrentLocation);
                    // The session holds the coordinates as doubles, converted to decimal for the
                    // search service.
                    latitude = (decimal)_searchLocation.lat;
                    longitude = (decimal)_searchLocation.longt;
                }
                var pharmacies = await _searchService.Pharmacies(pharmacyName ,currentZip, latitude, longitude);
                if (pharmacies != null)
                {
                    // Each result is wrapped in a PharmacyLocation; a null result from the service
                    // leaves the previous list in place.
                    var filteredLocations = new List<PharmacyLocation>(
                        pharmacies.Select(p =>
                        {
                            var pharm = new PharmacyLocation(p);
                            return pharm;
                        }));
                    var selectedlocation = filteredLocations.FirstOrDefault();
                    if (selectedlocation != null)
                    {
                        // The first result is selected before Pharmacies is replaced, so the
                        // deselect loop in SelectLocation walks the old list while the new first
                        // item gets IsSelected; results [A, B] leave A selected and the button
                        // shown.
                        SelectLocation(selectedlocation);
                    }
                    Pharmacies = new ObservableCollection<PharmacyLocation>(filteredLocations);
                }
            }
            catch (Exception ex)
            {
                // Failures of the search or of the session reads are only logged; the list and
                // selection stay as they were.
                _auditor.LogException(ex);
            }
        }

        private void EditLocation(object obj)
        {
            _navigation.NavigateAsync(nameof(EditLocationPopupPage));
        }

        /// <summary>
        /// Takes the tapped PharmacyLocation as the command parameter; a parameter of any other
        /// type throws on the cast.
        /// </summary>
        private void SelectLocation(object obj)
        {
            _selectedLocation = (PharmacyLocation)obj;

            // Clears every selected flag first so only the chosen location stays marked.
            foreach (var p in Pharmacies.Where(p => p.IsSelected))
            {
                p.IsSelected = false;
            }
            _selectedLocation.IsSelected = true;
            // Shows the add button once a location exists to save against.
            ShowButton = true;
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }



        /// <summary>
        /// Forward arrivals reach Initialize through IInitialize instead, so it is repeated here
        /// only for Back.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // The location popup hands its "zipcode" back to this page.
            if (parameters.GetNavigationMode() == NavigationMode.Back)
                Initialize(parameters);
        }
  

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // The key names this search's session entries; key "k1" reads
                // "{TempSearchInfo}-k1" and "{CurrentSearchResult}-k1".
                if (parameters.TryGetValue("key", out string key))
                {
                    _key = key;

                    Search = _session.Get<SearchInfo>($"{SessionKeys.TempSearchInfo}-{_key}");
                    var searchResult = _session.Get<SearchResult>($"{SessionKeys.CurrentSearchResult}-{_key}");
                    // Null-conditional reads leave PharmacyName and Price null when no search
                    // result is stored; a null PharmacyName is passed to the search as is.
                    PharmacyName = searchResult?.PharmacyData?.PharmacyName;
                    Price = searchResult?.Price;
                    DrugName = Search.Name;

                    // Not awaited: Initialize returns while the search runs, and a key plus a
                    // zipcode in the same parameters start two searches.
                    RunSearch();
                }

                // Same label rule as the constructor, then a fresh search; RunSearch reads the zip
                // from session, not from this parameter.
                if (parameters.TryGetValue("zipcode", out string zipCode))
                {
                    LocationText = string.Equals(zipCode, "CURRENT", StringComparison.InvariantCultureIgnoreCase) ?
                        Strings.Search_PharmLocationFormat : string.Format(Strings.Search_PharmLocationFormatZip, zipCode);
                    RunSearch();
                }
                // These flags keep their previous values when a parameter is missing, including
                // across back navigations.
                if (parameters.TryGetValue("islowest", out bool isLowestCost))
                {
                    _isLowestPricePharmacy = isLowestCost;
                }
                if (parameters.TryGetValue("fromMedCab", out bool isFromMedCab))
                {
                    _isFromMedCabDetails = isFromMedCab;
                }
                if (parameters.TryGetValue("scriptId", out long scriptId))
                {
                    _prescriptionId = scriptId;
                }
            }
        }
    }
}
