/*
 * View model for a page showing one saved prescription with its prices, pharmacy, coupons and
 * geofence switch. Each instance is tied to a key held in _key, which is appended to session entry
 * names and compared with incoming event keys so each instance handles only its own data.
 * Initialize picks the prescription from the session list and stores the key, then LoadPageData
 * copies the keyed session entry into the bound properties. When events report a new drug,
 * pharmacy or details, ReloadPage clears the page, fetches prices for the configured location,
 * stores a fresh Prescription under the keyed entry and calls LoadPageData again. Commands write
 * state to the session before navigating so the target page can read it.
 */
using App.Common;
using App.Common.ZalviDor.BusinessModels;
using App.Common.WebApi;
using App3.DataAccess.LocalDB.EntityModels;
using App3.DataAccess.ServiceModels;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using App3.Views;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MedCabDetailsViewModel : Prism.Mvvm.BindableBase, INavigationAware, IInitialize
    {
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly ISession _session;
        private readonly INavigationService _navigation;
        private readonly ILocalizedResource _localizer;
        private readonly IGeofence _geofence;
        private readonly IAuditor _auditor;
        private readonly IAccountHelper _accountHelper;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILocation _location;
        private readonly IDrugService _drugService;
        private readonly IPriceService _priceService;
        /// <summary>
        /// _key is set only by Initialize; until then event handlers ignore or cannot match
        /// incoming events. _gpi is filled from the drug in LoadPageData.
        /// </summary>
        private string _gpi, _key;
        /// <summary>
        /// Chosen in LoadPageData from drug data looked up by NDC, and handed on as SearchInfo.Drug
        /// by SearchMedicine.
        /// </summary>
        private DrugDataBM _drugData;
        /// <summary>
        /// Set by LoadSavings when coupons exist and cleared when none come back; Coupons passes it
        /// to the next page through the session.
        /// </summary>
        private List<CouponBM> _coupons;
        private Prescription _prescription;
        private bool _hasPharmacyError;
        private SearchInfo _searchInfo;
        private bool _showCoupons;
        private string _couponLine;
        private bool _isGeofenceSupported, _hasGeofenceEnabled, _isGeofenceActive;
        private bool _isRefreshing;
        private string _zipCode;
        private bool _isLocationBased;
        /// <summary>
        /// HasPharmacy, IsLowestPrice, HasLowerPrices and HasSuppressionError have no setters and
        /// read _prescription, so the setter raises their change notices itself.
        /// </summary>
        public Prescription Prescription
        {
            get
            {
                return _prescription;
            }
            set
            {
                SetProperty(ref _prescription, value);
                RaisePropertyChanged(nameof(Prescription));
                RaisePropertyChanged(nameof(HasPharmacy));
                RaisePropertyChanged(nameof(IsLowestPrice));
                RaisePropertyChanged(nameof(HasLowerPrices));
                RaisePropertyChanged(nameof(HasSuppressionError));
            }
        }
        public bool HasPharmacyError
        {
            get => _hasPharmacyError;
            set => SetProperty(ref _hasPharmacyError, value);
        }
        /// <summary>
        /// These flags fall back to false while Prescription is null, as it is during ReloadPage.
        /// </summary>
        public bool HasPharmacy { get => _prescription?.HasPharmacy ?? false; }
        public bool IsLowestPrice { get => _prescription?.IsLowestPrice ?? false; }
        public bool HasLowerPrices { get => _prescription?.HasLowerPrices ?? false; }
        public bool HasSuppressionError { get => _prescription?.HasSuppressionError ?? false; }
        /// <summary>
        /// Raises a change notice on every assignment, including when the same instance is assigned
        /// again.
        /// </summary>
        public SearchInfo Search { get => _searchInfo; set { _searchInfo = value; RaisePropertyChanged(nameof(Search)); } }
        public bool ShowCoupons
        {
            get => _showCoupons;
            set => SetProperty(ref _showCoupons, value);
        }
        public string CouponLine
        {
            get => _couponLine;
            set => SetProperty(ref _couponLine, value); }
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
        public bool IsGeofenceActive
        {
            get => _isGeofenceActive;
            set
            {
                // Runs before SetProperty so it can compare the new value with the stored one;
                // after storing they would be equal and it would do nothing. Code that only needs
                // to show the monitored state writes _isGeofenceActive directly to avoid starting
                // or stopping a geofence.
                OnIsGeofenceActiveChanged(value);
                SetProperty(ref _isGeofenceActive, value);
            }
        }
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                SetProperty(ref _isRefreshing, value);
            }
        }

        public string ZipCode
        {
            get => _zipCode;
            set
            {
                SetProperty(ref _zipCode, value);
            }
        }
        public bool IsLocationBased
        {
            get => _isLocationBased;
            set
            {
                SetProperty(ref _isLocationBased, value);
            }
        }
        // Commands
        public Command EditDrugCommand { get; set; }
        public Command ChangeLocationCommand { get; set; }
        public Command NavigatePharmacyCommand { get; set; }
        public Command RemoveCommand { get; set; }
        public Command ShowCouponsCommand { get; set; }
        public Command EnableGeofenceCommand { get; set; }
        public Command SearchMedicineCommand { get; set; }
        public Command EditProfileCommand { get; set; }
        /// <summary>
        /// Builds a new one-entry dictionary mapping "#000000" to "#109AD6" on each read.
        /// </summary>
        public Dictionary<string, string> LocationBlueMap { get => new Dictionary<string, string> { { "#000000", "#109AD6" } }; }
        public MedCabDetailsViewModel(INavigationService navigationService,
            ISession session,
            IEventAggregator eventAggregator,
            IWebApiCaller<IApi> apiCaller,
            ILocalizedResource localizedResource,
            IGeofence geofence,
            IAuditor auditor,
            IAccountHelper accountHelper,
            ILocation location,
            IDrugService drugService,
            IPriceService priceService)
        {
            _navigation = navigationService;
            _session = session;
            _apiCaller = apiCaller;
            _localizer = localizedResource;
            _geofence = geofence;
            _auditor = auditor;
            _accountHelper = accountHelper;
            _eventAggregator = eventAggregator;
            _location = location;
            _drugService = drugService;
            _priceService = priceService;
            EditDrugCommand = new Command(EditDrug);
            ChangeLocationCommand = new Command(ChangeLocation);
            NavigatePharmacyCommand = new Command(NavigatePharmacy);
            RemoveCommand = new Command(Remove);
            ShowCouponsCommand = new Command(Coupons);
            EnableGeofenceCommand = new Command(EnableGeofence);
            SearchMedicineCommand = new Command(SearchMedicine);
            EditProfileCommand = new Command(EditProfile);

            _eventAggregator.GetEvent<GeofencesUpdatedEvent>().Subscribe(GeofenceUpdated);
            _eventAggregator.GetEvent<PrescriptionPharmacyUpdatedEvent>().Subscribe(LoadNewPharmacy);
            _eventAggregator.GetEvent<MedicationDetailsUpdatedEvent>().Subscribe(LoadNewDetails);
            _eventAggregator.GetEvent<DrugInfoChangedEvent>().Subscribe(DrugInfoChanged);
            // Prefers DefaultLocationZip and falls back to the profile Zip when it is null or
            // empty.
            ZipCode = string.IsNullOrEmpty(_accountHelper.DefaultLocationZip) ? _accountHelper.Zip : _accountHelper.DefaultLocationZip;
            IsLocationBased = false;
            // Read once here; later changes in the geofence service are not reflected in this
            // property.
            IsGeofenceSupported = _geofence.IsEnabled;
        }
        private void DrugInfoChanged(DrugInfoChangedEventArgs obj)
        {
            // With a null _key the comparison yields false, so the event is ignored.
            if (_key?.Equals(obj.Key) ?? false)
            {
                DrugUpdated(obj.Drug);
            }

        }
        private void LoadNewDetails(MedicationDetailsUpdatedEventArgs args)
        {
            // Only details for this page's key are handled.
            if (!_key.Equals(args.Key))
            {
                return;
            }
            SavedDrug drug = args.NewDrug;
            PharmacyData pharmacy = args.NewPharmacy;
            // PrescriptionId is taken from the current Prescription, not from the new drug, so the
            // entry keeps its identity.
            SearchInfo searchInfo = new SearchInfo
            {
                DoseForm = drug.DoseForm,
                Strength = drug.Strength,
                Quantity = drug.Quantity,
                DisplayQuantity = drug.DisplayQuantity?.ToString("N0"),
                GPI = drug.Gpi,
                NDC = drug.NDC,
                BackupName = drug.Name,
                PrescriptionId = Prescription.PrescriptionId
            };
            Search = searchInfo;
            // Writing the backing field updates the display without calling the setter, so no
            // geofence is started or stopped for the new pharmacy.
            _isGeofenceActive = _geofence.IsMonitoring(pharmacy.NABP);
            RaisePropertyChanged(nameof(IsGeofenceActive));
            // The new pharmacy is attached to the drug so the Prescription built in ReloadPage
            // carries it.
            drug.PharmacyLocation = pharmacy;
            ReloadPage(Search, drug, pharmacy.NABP);
        }

        /// <summary>
        /// Reads the keyed session entry, which ReloadPage, LoadNewPharmacy and ChangeLocation
        /// write. When it exists, the Search fields mirror the drug, and PrescriptionId falls back
        /// to the drug's id when the prescription's own is 0.
        /// </summary>
        private async Task LoadPageData()
        {
            Prescription prescription = _session.Get<Prescription>(SessionKeys.CurrentPrescription + "-" + _key);
            if (prescription != null)
            {
                Prescription = prescription;
                var searchInfo = new SearchInfo
                {
                    DoseForm = Prescription.Drug.DoseForm,
                    Strength = Prescription.Drug.Strength,
                    Quantity = Prescription.Drug.Quantity,
                    DisplayQuantity = Prescription.Drug.DisplayQuantity?.ToString("N0"),
                    GPI = Prescription.Drug.Gpi,
                    NDC = Prescription.Drug.NDC,
                    BackupName = Prescription.Name,
                    PrescriptionId = Prescription.PrescriptionId == 0 ? Prescription.Drug.PrescriptionId : Prescription.PrescriptionId
                };
                Search = searchInfo;
                _gpi = Prescription.Drug.Gpi;
                // LoadSavings is started without awaiting, so coupons can appear after the rest of
                // the page.
                LoadSavings();
                // Synced through the field so loading the page never turns a geofence on or off.
                _isGeofenceActive = _geofence.IsMonitoring(Prescription.Drug.Nabp);
            }
            IsLocationBased = _accountHelper.DefaultLocation == DefaultLocationChoice.CurrentLocation;
            HasGeofenceEnabled = _geofence.HasBeenEnabled();
            // An empty property name tells bindings that all properties changed, which also
            // refreshes IsGeofenceActive after its field was written directly.
            RaisePropertyChanged(string.Empty);
            RaisePropertyChanged(nameof(Prescription));
            RaisePropertyChanged(nameof(HasPharmacy));
            // The refresh indicator ends here, before the NDC lookup below finishes.
            IsRefreshing = false;
            // The lookup results are stored under TempStrengths plus the key. _drugData prefers
            // the first entry whose name contains the prescription name ignoring case, e.g. name
            // "abc" matches "ABC 10 MG"; otherwise the first entry, or null for an empty list.
            List<DrugDataBM> tempStrengths = await _drugService.GetDrugDataByNDC(Prescription.Drug.NDC);
            _session.Save(SessionKeys.TempStrengths + "-" + _key, tempStrengths);
            _drugData = tempStrengths.FirstOrDefault(d => d.Name.ToLower().Contains(Prescription.Name.ToLower()))
                ?? tempStrengths.FirstOrDefault();
        }

        /// <summary>
        /// Copies the chosen values onto the existing SavedDrug, which is the same object as
        /// Prescription.Drug, saves it with its current pharmacy, drops the keyed session entry and
        /// reloads prices.
        /// </summary>
        private async Task DrugUpdated(SearchInfo drug)
        {
            // The pharmacy does not change here, so its NABP is passed on to price the new drug at
            // the same pharmacy.
            string oldNabp = Prescription.Drug.Nabp;
            SavedDrug drugToSave = Prescription.Drug;
            drugToSave.Gpi = drug.GPI;
            drugToSave.NDC = drug.NDC;
            drugToSave.Strength = drug.Strength;
            drugToSave.DoseForm = drug.DoseForm;
            drugToSave.Quantity = drug.Quantity;
            drugToSave.IsGeneric = drug.IsGeneric;
            drugToSave.NDC = drug.NDC;
            drugToSave.IsActive = true;
            // A parsable display text such as "30" becomes 30; null or unparsable text falls back
            // to Quantity.
            drugToSave.DisplayQuantity = decimal.TryParse(drug.DisplayQuantity, out decimal qty) ? qty : drug.Quantity;
            PharmacyData currentPharmacy = Prescription.Drug.PharmacyLocation;
            _accountHelper.SavePrescription(drugToSave, currentPharmacy);
            // ReloadPage writes a new entry under this key once prices arrive.
            _session.Remove(SessionKeys.CurrentPrescription + "-" + _key);
            await ReloadPage(drug, drugToSave, oldNabp);
        }

        /// <summary>
        /// Clearing Search and Prescription blanks the page and turns the derived flags false until
        /// LoadPageData runs again at the end.
        /// </summary>
        private async Task ReloadPage(SearchInfo saved, SavedDrug savedDrug, string pharmacyNabp)
        {
            IsRefreshing = true;
            Search = null;
            Prescription = null;
            ShowCoupons = false;
            string zipToUse = null;
            double? lat = null, lon = null;
            // NoSelection, ProfileZip and AskEveryTime use the profile zip; OtherZip uses
            // DefaultLocationZip; CurrentLocation uses the session coordinates and leaves the zip
            // null. Any other value leaves zip and coordinates all null.
            switch (_accountHelper.DefaultLocation)
            {
                case DefaultLocationChoice.NoSelection:
                case DefaultLocationChoice.ProfileZip:
                case DefaultLocationChoice.AskEveryTime:
                    zipToUse = _accountHelper.Zip;
                    break;
                case DefaultLocationChoice.OtherZip:
                    zipToUse = _accountHelper.DefaultLocationZip;
                    break;
                case DefaultLocationChoice.CurrentLocation:
                    (double Latitude, double Longitude) = await _location.GetSessionLocation();
                    lat = Latitude;
                    lon = Longitude;
                    IsLocationBased = true;
                    break;
            }
            // Both requests run at the same time. Without an NABP the pharmacy request is replaced
            // by an already completed null result, so WhenAll can wait on both in the same way.
            Task<TieredPricingResultBM> allPriceTask = _priceService.GetPricing(saved.NDC, saved.Quantity, zipToUse, lat, lon);
            bool isTrackingPrice = true;
            Task<TieredPricingResultBM> savedPriceTask = Task.FromResult((TieredPricingResultBM)null);
            if (!string.IsNullOrEmpty(pharmacyNabp))
            {
                isTrackingPrice = false;
                savedPriceTask = _priceService.GetPharmacyPrice(saved.NDC, saved.Quantity, pharmacyNabp);
            }
            await Task.WhenAll(savedPriceTask, allPriceTask);
            TieredPricingResultBM priceData = savedPriceTask.Result;
            TieredPricingResultBM allPriceData = allPriceTask.Result;
            // Example: with an NABP, a good all-pharmacy result but a pharmacy result with
            // ErrorDetails gives true. Without an NABP only the all-pharmacy result counts.
            bool pricingUnavailable = allPriceData == null || allPriceData.ErrorDetails != null ||
                (!isTrackingPrice && (priceData == null || priceData.ErrorDetails != null));
            Prescription item = new Prescription(savedDrug, priceData, allPriceData)
            {
                IsPricingUnavailable = pricingUnavailable
            };
            // The session is the only path by which the new Prescription reaches the bindings:
            // LoadPageData reads it back below. The published event tells other subscribers the
            // medication history changed.
            _session.Save(SessionKeys.CurrentPrescription + "-" + _key, item);
            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
            LoadPageData();
        }

        /// <summary>
        /// Updates the pharmacy and NABP on the current drug in place, saves it under the keyed
        /// entry and reloads prices for that pharmacy.
        /// </summary>
        private void LoadNewPharmacy(PrescriptionPharmacyUpdatedEventArgs args)
        {
            if (!_key.Equals(args.Key))
            {
                return;
            }
            PharmacyData pharmacy = args.PharmacyData;
            // Set through the field so the display follows the new pharmacy without starting or
            // stopping a geofence.
            _isGeofenceActive = _geofence.IsMonitoring(pharmacy.NABP);
            RaisePropertyChanged(nameof(IsGeofenceActive));
            Prescription.Drug.PharmacyLocation = pharmacy;
            Prescription.Drug.Nabp = pharmacy.NABP;
            _session.Save(SessionKeys.CurrentPrescription + "-" + _key, Prescription);
            ReloadPage(Search, Prescription.Drug, pharmacy.NABP);
        }

        /// <summary>
        /// Starts or stops monitoring of the prescription's pharmacy and logs a matching analytics
        /// event; assigning the value already held does nothing.
        /// </summary>
        private void OnIsGeofenceActiveChanged(bool value)
        {
            if (value == IsGeofenceActive)
            {
                return;
            }
            if (value)
            {
                _geofence.StartGeofence(Prescription.Drug.PharmacyLocation);
                _auditor.LogEvent(AnalyticsEvents.GeofenceLocationOnMedCab);
            }
            else
            {
                _geofence.StopGeofence(Prescription.Drug.PharmacyLocation);
                _auditor.LogEvent(AnalyticsEvents.GeofenceLocationOffMedCab);
            }
        }

        /// <summary>
        /// Re-reads whether geofencing has been enabled whenever the geofences-updated event fires.
        /// </summary>
        private void GeofenceUpdated()
        {
            HasGeofenceEnabled = _geofence.HasBeenEnabled();
        }

        /// <summary>
        /// Sends the user to the profile edit page, the same target as EditProfile.
        /// </summary>
        private void EnableGeofence(object obj)
        {
            _navigation.NavigateAsync("NavPage/AccountEditProfile", null, true);
        }

        private void Coupons(object obj)
        {
            // This page's coupons are handed to the list page through the session.
            _session.Save(SessionKeys.MyScript_CurrentCoupons, _coupons);
            _navigation.NavigateAsync("NavPage/OtherSavingsList?type=coupons", null, true);
        }
        /// <summary>
        /// Any exception is logged and swallowed. ShowCoupons and the page's coupons then keep
        /// their previous values.
        /// </summary>
        private async Task LoadSavings()
        {
            try
            {
                // Looks coupons up by prescription name. A non-empty list shows the coupon line
                // with its count, e.g. 3 coupons fill the localized format with 3; a null or empty
                // list hides them.
                List<CouponBM> couponBMList = await _apiCaller.CallMethodAsync(c => c.Coupons(Prescription.Name), true, false);
                if (couponBMList != null && couponBMList.Any())
                {
                    ShowCoupons = true;
                    CouponLine = string.Format(_localizer.GetString("MedCab_CouponLineFormat"), couponBMList.Count);
                    _coupons = couponBMList;
                }
                else
                {
                    ShowCoupons = false;
                    _coupons = null;
                }
            }
            catch (Exception ex)
            {
                _auditor.LogException(ex);
            }
        }
        /// <summary>
        /// The drug is stored under MyScript_ToRemove so the removal popup can read which one to
        /// remove.
        /// </summary>
        private void Remove(object obj)
        {
            _session.Save(SessionKeys.MyScript_ToRemove, Prescription.Drug);
            _navigation.NavigateAsync("RemovePrescriptionPopupPage");
        }
        /// <summary>
        /// Opens the device map with driving directions to the pharmacy. Coordinates default to 0
        /// when the prescription, drug or pharmacy is null; exceptions are logged and swallowed.
        /// </summary>
        private void NavigatePharmacy(object obj)
        {
            try
            {
                PharmacyData pharmacyData = _prescription?.Drug?.PharmacyLocation;
                Location location = new Location(pharmacyData?.Latitude ?? 0, pharmacyData?.Longitude ?? 0);
                MapLaunchOptions options = new MapLaunchOptions { NavigationMode = Xamarin.Essentials.NavigationMode.Driving };
                _auditor.LogEvent(AnalyticsEvents.OpenMapsToPharmacy);
                Map.OpenAsync(location, options);
            }
            catch (Exception ex)
            {
                _auditor.LogException(ex);
            }
        }
        /// <summary>
        /// Saves the current prescription under the keyed entry and passes the key to the pharmacy
        /// search, since events handled here are matched against that key.
        /// </summary>
        private void ChangeLocation(object obj)
        {
            _session.Save(SessionKeys.CurrentPrescription + "-" + _key, Prescription);
            _navigation.NavigateAsync($"NavPage/MedCabPharmacySearch?key={_key}", null, true);
        }

        /// <summary>
        /// When a keyed session entry exists, the search is prefilled from the current Prescription
        /// and _drugData; otherwise an empty SearchInfo is saved. PrescriptionId falls back to the
        /// drug's id when the prescription's is 0.
        /// </summary>
        private void SearchMedicine(object obj)
        {
            Prescription prescription = _session.Get<Prescription>(SessionKeys.CurrentPrescription + "-" + _key);
            SearchInfo searchInfo = new SearchInfo();
            if (prescription != null)
            {
                searchInfo = new SearchInfo
                {
                    Drug = _drugData,
                    DoseForm = Prescription.Drug.DoseForm,
                    Strength = Prescription.Drug.Strength,
                    Quantity = Prescription.Drug.Quantity,
                    DisplayQuantity = prescription.Drug.DisplayQuantity?.ToString("N0"),
                    GPI = Prescription.Drug.Gpi,
                    NDC = Prescription.Drug.NDC,
                    IsGeneric = Prescription.Drug.IsGeneric,
                    PrescriptionId = Prescription.PrescriptionId == 0 ? Prescription.Drug.PrescriptionId : Prescription.PrescriptionId
                };
            }
            _session.Save(SessionKeys.TempSearchInfo + "-" + _key, searchInfo);
            // Records whether the current price is the lowest along with the search event.
            Dictionary<string, string> analyticsData = new Dictionary<string, string> {
                {AnalyticsEvents.Prop_PrescriptionStatus, Prescription.IsLowestPrice.ToString() }
            };
            _auditor.LogEvent(AnalyticsEvents.MedCab_DrugSearch, analyticsData);
            // The name is URL-escaped for the query, and a null name becomes an empty string.
            _navigation.NavigateAsync($"NavPage/SearchHome?useSavedSearch=true&isModalWindow=true&drugName={Uri.EscapeDataString(Prescription.Name ?? string.Empty)}&key={_key}", null, true);
        }
        private void EditDrug(object obj)
        {
            // The current Search is handed to the edit popup through the session; loadAction=temp
            // goes with it in the query.
            _session.Save(SessionKeys.TempSearchInfo + "-" + _key, Search);
            _navigation.NavigateAsync($"EditDrugPopupPage?loadAction=temp&searched={Uri.EscapeDataString(Prescription.Name ?? string.Empty)}&key={_key}");
        }

        private void EditProfile()
        {
            _navigation.NavigateAsync("NavPage/AccountEditProfile", null, true);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // When closeAll is true, this page closes too and forwards the same parameters,
            // closeAll included.
            if (parameters != null && parameters.TryGetValue("closeAll", out bool closeAll) && closeAll)
            {
                _navigation.GoBackAsync(parameters);
            }
        }

        /// <summary>
        /// Prism calls this once before the page is shown. MyScriptId selects the prescription from
        /// the session list by the drug's PrescriptionId; the key is read last so LoadPageData runs
        /// after that and can replace Prescription with the keyed session entry.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("MyScriptId", out long medicationId))
                {
                    try
                    {
                        // Any exception in this lookup is logged, and the code goes on to read the
                        // remaining parameters.
                        Prescription prescription = _session.Get<List<Prescription>>(SessionKeys.MyScript_CurrentList).FirstOrDefault(p => p.Drug.PrescriptionId == medicationId);
                        if (prescription != null)
                        {
                            Prescription = prescription;
                            SearchInfo searchInfo = new SearchInfo
                            {
                                DoseForm = Prescription.Drug.DoseForm,
                                Strength = Prescription.Drug.Strength,
                                Quantity = Prescription.Drug.Quantity,
                                DisplayQuantity = Prescription.Drug.DisplayQuantity?.ToString("N0"),
                                BackupName = Prescription.Drug.Name,
                                NDC = Prescription.Drug.NDC,
                                GPI = Prescription.Drug.Gpi,
                                PrescriptionId = Prescription.PrescriptionId
                            };
                            Search = searchInfo;
                            LoadSavings();
                            // Notifies bindings to re-read IsGeofenceActive; the backing field
                            // itself is not changed here.
                            RaisePropertyChanged(nameof(IsGeofenceActive));
                        }
                    }
                    catch (Exception ex)
                    {
                        _auditor.LogException(ex);
                    }
                }
                parameters.TryGetValue("fromEditPage", out string popupPageId);
                if (parameters.TryGetValue("hasPharmacyError", out bool hasPharmacyError))
                {
                    // Only set when the parameter is present; otherwise the previous value stays.
                    HasPharmacyError = hasPharmacyError;
                }
                if (parameters.TryGetValue("key", out string key))
                {
                    _key = key;
                    LoadPageData();
                }
            }
        }
    }
}
