/*
 * Backs a home screen that lists the signed-in user's active saved drugs with prices, shows
 * discount card numbers and offers card-pass buttons. The constructor wires the commands,
 * subscribes ReloadPage to two events, and seeds four skeleton placeholders for a signed-in user
 * along with default card values. ReloadPage runs from those events or from Initialize with
 * load=true. It refreshes the sign-in and pass state, clears the cached list in session and starts
 * LoadPrescriptions, which fills the placeholders with priced entries and stores the result back
 * in session. Selecting or removing an entry hands the item to the next page through session keys.
 */
using Prism.Mvvm;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using FFImageLoading.Svg.Forms;
using Microsoft.AppCenter.Analytics;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using App.Common.ZalviDor.BusinessModels;

namespace App3.ViewModels
{
    /// <summary>
    /// Prism calls Initialize with the navigation parameters when the page is created. The two
    /// INavigationAware hooks are left empty.
    /// </summary>
    public class MedCabHomeViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly INavigationService _navigation;
        private readonly ISession _session;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;
        private readonly IPassKitSupport _passkit;
        private readonly ILocation _location;
        private readonly ICardService _cardService;
        private readonly IPriceService _priceService;
        /// <summary>
        /// _isRefreshing blocks a second concurrent LoadPrescriptions. _loadedCard becomes true
        /// only after GetCard has copied a card's numbers into the bound fields.
        /// </summary>
        private bool _isRefreshing, _loadedCard;
        private ObservableCollection<Prescription> _myPrescriptions;
        private bool _isLoggedIn, _showNoMedAddedText, _canShowPassKit, _showPassKitButton;
        private string _zipCode;
        private bool _isLocationBased;
        private string _memberNumber, _bin, _pcn, _groupNumber;
        private bool _hasPharmacyError;

        public ObservableCollection<Prescription> MyPrescriptions
        {
            get => _myPrescriptions;
            set => SetProperty(ref _myPrescriptions, value);
        }
        public bool IsLoggedIn { get => _isLoggedIn; set => SetProperty(ref _isLoggedIn, value); }
        public bool ShowNoMedAddedText { get => _showNoMedAddedText; set => SetProperty(ref _showNoMedAddedText, value); }
        /// <summary>
        /// This property has no setter, so it raises no change notice of its own. LoadPrescriptions
        /// raises it by hand each time it changes ShowNoMedAddedText.
        /// </summary>
        public bool ShowSavedDrugs { get => _isLoggedIn && !_showNoMedAddedText; }
        public bool CanShowPassKit { get => _canShowPassKit; set => SetProperty(ref _canShowPassKit, value); }
        public bool ShowPassKitButton { get => _showPassKitButton; set => SetProperty(ref _showPassKitButton, value); }
        public string ZipCode { get => _zipCode; set => SetProperty(ref _zipCode, value); }
        public bool IsLocationBased { get => _isLocationBased; set => SetProperty(ref _isLocationBased, value); }
        public string MemberNumber { get => _memberNumber; set => SetProperty(ref _memberNumber, value); }
        public string BIN { get => _bin; set => SetProperty(ref _bin, value); }
        public string PCN { get => _pcn; set => SetProperty(ref _pcn, value); }
        public string GroupNumber { get => _groupNumber; set => SetProperty(ref _groupNumber, value); }
        public bool HasPharmacyError { get => _hasPharmacyError; set => SetProperty(ref _hasPharmacyError, value); }
        /// <summary>
        /// Holds one color pair that the view can bind to.
        /// </summary>
        public Dictionary<string, string> HandleReplaceMap { get; }
        public Command OpenHowToCommand { get; set; }
        public Command RemoveCommand { get; set; }
        public Command SelectCommand { get; set; }
        public Command OpenSignInCommand { get; set; }
        public Command OpenCreateAccountCommand { get; set; }
        public Command OpenCardPassCommand { get; set; }
        public Command ShowCardPassCommand { get; set; }
        public MedCabHomeViewModel(INavigationService navService, IEventAggregator eventAggregator, IAuditor auditor, ISession session, IAccountHelper accountHelper, IPriceService priceService, IPassKitSupport passkitSupport, ILocation location, ICardService cardService)
        {
            _navigation = navService;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _passkit = passkitSupport;
            _location = location;
            _cardService = cardService;
            _priceService = priceService;

            // Both events pass no payload and lead to the same full reload.
            eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Subscribe(ReloadPage);
            eventAggregator.GetEvent<DefaultLocationChangedEvent>().Subscribe(ReloadPage);

            OpenHowToCommand = new Command(OpenHowTo);
            RemoveCommand = new Command(Remove);
            SelectCommand = new Command(SelectPrescription);
            OpenSignInCommand = new Command(OpenSignIn);
            OpenCreateAccountCommand = new Command(OpenCreateAccount);
            ShowCardPassCommand = new Command(ShowCardPass);
            OpenCardPassCommand = new Command(OpenPass);

            MyPrescriptions = new ObservableCollection<Prescription>();
            ShowNoMedAddedText = false;
            IsLocationBased = false;

            // Placeholders are shown right away so the list has rows while the saved drugs load.
            // LoadPrescriptions clears them before adding its own.
            IsLoggedIn = _accountHelper.IsSignedIn;
            if (IsLoggedIn)
            {
                MyPrescriptions.Add(new Prescription { IsSkeleton = true });
                MyPrescriptions.Add(new Prescription { IsSkeleton = true });
                MyPrescriptions.Add(new Prescription { IsSkeleton = true });
                MyPrescriptions.Add(new Prescription { IsSkeleton = true });
                // Falls back to the profile Zip when DefaultLocationZip is null or empty.
                ZipCode = string.IsNullOrEmpty(_accountHelper.DefaultLocationZip) ? _accountHelper.Zip : _accountHelper.DefaultLocationZip;
            }
            HandleReplaceMap = new Dictionary<string, string>
            {
                { "#000000", "#707070" }
            };
            // These values stay on screen until GetCard replaces them with a loaded card.
            BIN = "610194";
            GroupNumber = "FAM700";
            MemberNumber = "FAM700";
            PCN = "FW";
        }

        /// <summary>
        /// Returns early only when this view model already holds a card and the service still
        /// reports loaded. Otherwise it loads cards if needed and picks the first card with a
        /// matching PartnerUserName. If none matches, it requests a new one through AddCard. When
        /// that also yields null, the fields keep their values and _loadedCard stays false, so the
        /// next call tries again.
        /// </summary>
        public async Task GetCard()
        {
            if (_loadedCard && _cardService.HasLoaded)
                return;

            if (!_cardService.HasLoaded)
                await _cardService.LoadCards();

            var card = _cardService.Cards.FirstOrDefault(c => c.PartnerUserName == "CalsaRel");
            if (card == null)
                card = await _cardService.AddCard(new ViewCardRequestBM());
            
            if (card != null)
            {
                BIN = card.BIN;
                PCN = card.PCN;
                GroupNumber = card.GroupNumber;
                MemberNumber = card.MemberNumber;
                _loadedCard = true;
            }
        }

        /// <summary>
        /// Returns true once the modal search navigation has been started, which is not awaited.
        /// Returns false when nobody is signed in, leaving the caller to handle that case.
        /// </summary>
        public bool OpenedModalSearch()
        {
            if (_accountHelper.IsSignedIn)
            {
                _navigation.NavigateAsync("NavPage/SearchHome?isModalWindow=true&isQuickAdd=true");
                return true;
            }
            return false;
        }

        public void ReloadPage()
        {
            IsLoggedIn = _accountHelper.IsSignedIn;

            UpdatePasskitButton();

            // If nobody is signed in, LoadPrescriptions does nothing and this key stays empty.
            _session.Remove(SessionKeys.MyScript_CurrentList);
            // Not awaited, so ReloadPage returns before pricing finishes. LoadPrescriptions
            // catches and logs its own exceptions.
            LoadPrescriptions();
        }

        /// <summary>
        /// Both flags are reset first, so an account with AccountId 0 or an unsupported device
        /// hides everything. On a supported device whose pass already exists, CanShowPassKit is
        /// true and ShowPassKitButton is false.
        /// </summary>
        public void UpdatePasskitButton()
        {
            CanShowPassKit = false;
            ShowPassKitButton = false;

            if (_accountHelper.AccountId > 0 && _passkit.IsSupported)
            {
                CanShowPassKit = true;
                ShowPassKitButton = !(_passkit?.HasCardPass() ?? true);
            }
        }

        private void OpenCreateAccount(object obj)
        {
            _navigation.NavigateAsync("NavPage/AccountCreate");
        }

        private void OpenSignIn(object obj)
        {
            _navigation.NavigateAsync("NavPage/AccountSignIn?isModalWindow=true");
        }

        /// <summary>
        /// A null item is ignored. While HasPharmacyError is set, the user is sent to profile
        /// editing instead of the details page.
        /// </summary>
        private void SelectPrescription(object obj)
        {
            Prescription prescription = (Prescription)obj;
            if (prescription != null)
            {
                if (HasPharmacyError)
                {
                    _navigation.NavigateAsync("NavPage/AccountEditProfile");
                    return;
                }

                // The random key makes the session entry unique, so the details page reads exactly
                // the prescription passed to it.
                var key = Guid.NewGuid().ToString();
                _session.Save($"{SessionKeys.CurrentPrescription}-{key}", prescription);
                _navigation.NavigateAsync($"MedCabDetails?hasPharmacyError={HasPharmacyError}&key={key}");
            }
        }

        /// <summary>
        /// Stores only the Drug under a fixed key for the removal popup to read.
        /// </summary>
        private void Remove(object obj)
        {
            var prescription = (Prescription)obj;

            _session.Save(SessionKeys.MyScript_ToRemove, prescription.Drug);
            _navigation.NavigateAsync("RemovePrescriptionPopupPage?reloadApp=false");
        }

        /// <summary>
        /// Builds the list in several steps. It fetches the saved drugs, keeps the active ones and
        /// adds one placeholder per drug. It then picks the request location and prices each drug
        /// in order, filling placeholders front to back. Finally it drops unfilled placeholders and
        /// caches the list in session.
        /// </summary>
        private async Task LoadPrescriptions()
        {

            try
            {
                // The _isRefreshing flag drops overlapping reloads, since both subscribed events
                // and Initialize can trigger one; it is reset on every path, including when an
                // exception reaches the outer catch.
                if (_accountHelper.IsSignedIn && !_isRefreshing)
                {
                    _isRefreshing = true;
                    // A null result is treated like an empty list by the null-conditional checks
                    // below.
                    List<SavedDrug> savedDrugs = await _accountHelper?.GetSavedDrugs();

                    MyPrescriptions.Clear();

                    var activeDrugs = savedDrugs?.Where(savedDrug => savedDrug.IsActive).ToList();
                    if (!(activeDrugs?.Any() ?? false))
                    {
                        ShowNoMedAddedText = true; // Display no medications template
                        RaisePropertyChanged(nameof(ShowSavedDrugs));
                        _isRefreshing = false;
                        return;
                    }

                    ShowNoMedAddedText = false; // Hide no medications template
                    RaisePropertyChanged(nameof(ShowSavedDrugs));

                    // With three active drugs, three placeholders appear and are filled one by one
                    // in the sort order below.
                    for (int i = 0; i < activeDrugs.Count; i++)
                    {
                        // Add skeleton prescriptions
                        MyPrescriptions.Add(new Prescription { IsSkeleton = true });
                    }

                    // The bound ZipCode is for display only. The switch decides what is sent to
                    // pricing. OtherZip sends DefaultLocationZip. CurrentLocation sends
                    // coordinates with zipCode left null. Any value not listed leaves all three
                    // null.
                    ZipCode = string.IsNullOrEmpty(_accountHelper.DefaultLocationZip) ? _accountHelper.Zip : _accountHelper.DefaultLocationZip;
                    string zipCode = null;
                    double? longitude = null;
                    double? latitude = null;
                    switch (_accountHelper.DefaultLocation)
                    {
                        case DefaultLocationChoice.NoSelection:
                        case DefaultLocationChoice.ProfileZip:
                        case DefaultLocationChoice.AskEveryTime:
                            zipCode = _accountHelper.Zip;
                            break;
                        case DefaultLocationChoice.OtherZip:
                            zipCode = _accountHelper.DefaultLocationZip;
                            break;
                        case DefaultLocationChoice.CurrentLocation:
                            // The tuple comes back as latitude first, then longitude.
                            var location = await _location.GetSessionLocation();
                            (double lat, double lng) = location;
                            latitude = lat;
                            longitude = lng;
                            IsLocationBased = true;
                            break;
                    }

                    // Sorts by latest WillRefillOn first, breaking ties by ascending
                    // PrescriptionId. Because placeholders fill from the front, the list keeps
                    // this order.
                    foreach (var savedDrug in activeDrugs
                        .OrderByDescending(t => t.WillRefillOn)
                        .ThenBy(t => t.PrescriptionId))
                    {

                        try
                        {
                            // Both requests run concurrently. Without a saved pharmacy Nabp, the
                            // pharmacy task is an already-completed null result.
                            var pricingTask = _priceService.GetPricing(savedDrug.NDC, savedDrug.Quantity, zipCode: zipCode, longitude: longitude, latitude: latitude);
                            var pharmacyTask = Task.FromResult<TieredPricingResultBM>(null);
                            // zipCheck true means the pharmacy result does not count toward
                            // availability. That holds when no pharmacy is saved, or when the
                            // pharmacy call succeeded but listed nothing.
                            var zipCheck = true;
                            if (!string.IsNullOrEmpty(savedDrug.Nabp))
                            {
                                zipCheck = false;
                                pharmacyTask = _priceService.GetPharmacyPrice(savedDrug.NDC, savedDrug.Quantity, savedDrug.Nabp);
                            }

                            await Task.WhenAll(pharmacyTask, pricingTask);
                            var pharmacyPricing = pharmacyTask.Result;
                            var zipPricing = pricingTask.Result;

                            // True only when the pharmacy result has no
                            // error and lists no pharmacies.
                            var emptyPharmacyResult = pharmacyPricing != null && pharmacyPricing.ErrorDetails == null && !(pharmacyPricing.Pharmacies?.Any() ?? false);
                            zipCheck |= emptyPharmacyResult;

                            // Example: with a Nabp and a pharmacy result carrying ErrorDetails,
                            // zipCheck stays false and pricing is unavailable. With a Nabp and an
                            // empty, error-free pharmacy result, availability depends only on the
                            // zip pricing.
                            var pricingUnavailable = zipPricing == null || zipPricing.ErrorDetails != null || (!zipCheck && (pharmacyPricing == null || pharmacyPricing.ErrorDetails != null));

                            // Reassigned for every drug priced without an exception, so the value
                            // left after the loop comes from the last such drug.
                            HasPharmacyError = !(zipPricing?.Pharmacies?.Any() ?? false);

                            // Add logic to make it a normal prescription instead of a skeleton
                            var skeletonZeroSpot = MyPrescriptions.FirstOrDefault(p => p.IsSkeleton);
                            // Appends a new entry when no placeholder is left.
                            if (skeletonZeroSpot == null)
                            {
                                // This will maybe make it add something that hasn't been sorted correctly.
                                MyPrescriptions.Add(new Prescription(savedDrug, pharmacyPricing, zipPricing)
                                {
                                    IsPricingUnavailable = pricingUnavailable,
                                });
                            }
                            else
                            {
                                // Fills the placeholder in place instead of swapping in a new
                                // item.
                                skeletonZeroSpot.IsSkeleton = false;
                                skeletonZeroSpot.IsPricingUnavailable = pricingUnavailable;
                                skeletonZeroSpot.UpdateDrug(savedDrug, pharmacyPricing, zipPricing);
                            }

                            pharmacyTask = null;
                            pricingTask = null;
                        }
                        catch (Exception ex)
                        {
                            // A failure for one drug is logged and the loop moves on. That drug's
                            // placeholder stays and is removed below.
                            _auditor.LogException(ex);
                        }
                    }
                    // With three placeholders and one failed drug, one placeholder remains here
                    // and is removed, leaving two entries.
                    var skeleton = MyPrescriptions.FirstOrDefault(p => p.IsSkeleton);
                    while (skeleton != null)
                    {
                        MyPrescriptions.Remove(skeleton);
                        skeleton = MyPrescriptions.FirstOrDefault(p => p.IsSkeleton);
                    }
                    // Stores a List copy under the key that ReloadPage cleared.
                    _session.Save(SessionKeys.MyScript_CurrentList, MyPrescriptions.ToList());
                    _isRefreshing = false;

                    activeDrugs = null;
                    zipCode = null;
                    longitude = null;
                    latitude = null;
                }
            }
            catch (Exception ex)
            {
                // Resetting the flag here lets a later reload run after a failure.
                _isRefreshing = false;
                _auditor.LogException(ex);
            }
        }

        private void OpenHowTo(object obj)
        {
            _navigation.NavigateAsync("NavPage/HelpHowItWorks");
        }

        private void ShowCardPass(object obj)
        {
            _passkit?.ShowCardPass();
        }

        private void OpenPass(object obj)
        {
            _passkit?.OpenCardPass();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public void Initialize(INavigationParameters parameters)
        {
            // Reloads only when a "load" value exists, reads as a bool, and is true.
            if (parameters != null && parameters.TryGetValue("load", out bool load) && load)
            {
                ReloadPage();
            }
        }
    }
}
