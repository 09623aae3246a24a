/*
 * Runs the drug search page. Typing fetches matching names. A chosen or typed name is resolved
 * through the drug service into a SearchInfo, and RunPricing fills Results from the price and
 * coupon calls. The popups and the locations page share data with it through the session, under
 * keys ending in this instance's _key, and report back through navigation parameters that
 * OnNavigatedTo handles. Initialize reads how the page was opened and, for a saved search, prices
 * it at once without typing; the Show flags choose which part of the page is visible.
 */
using App.Common.WebApi;
using App.Common.ZalviDor.BusinessModels;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// The search tab (or a modal search): drug names as the user types, recent and top searches, then the prices
    /// of the chosen drug near the search location with its coupons. What it hands to the popups and to
    /// SearchPharmacyLocations is kept in the session under "-" plus its key.
    /// </summary>
    public class SearchHomeViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly INavigationService _navigation;
        private readonly ISession _session;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;
        private readonly ISearchService _searchService;
        private readonly IDrugService _drugService;
        private readonly IPriceService _priceService;
        private readonly ILocation _location;
        private readonly IWebApiCaller<IApi> _apiCaller;
        /// <summary>
        /// A random key per instance keeps the session entries of two search pages apart. For a
        /// saved search, Initialize replaces it with the caller's key so both sides use the same
        /// entries.
        /// </summary>
        private string _key = Guid.NewGuid().ToString();
        /// <summary>
        /// _isQuickAdd sends a chosen drug to the confirm popup before any pricing; _isSavedSearch
        /// is passed to the locations page as fromMedCab.
        /// </summary>
        private bool _isQuickAdd, _isSavedSearch;

        /// <summary>
        /// The search bar shows by default; only a saved search hides it.
        /// </summary>
        private bool _isModalWindow, _showSearch = true, _showAutoComplete, _showResults, _showNoPharmacyMessage, _showPricingUnavailableMessage;
        public bool IsModalWindow { get => _isModalWindow; set => SetProperty(ref _isModalWindow, value); }
        public bool ShowSearch { get => _showSearch; set => SetProperty(ref _showSearch, value); }
        public bool ShowAutoComplete { get => _showAutoComplete; set => SetProperty(ref _showAutoComplete, value); }
        public bool ShowResults { get => _showResults; set => SetProperty(ref _showResults, value); }
        public bool ShowNoPharmacyMessage { get => _showNoPharmacyMessage; set => SetProperty(ref _showNoPharmacyMessage, value); }
        public bool ShowPricingUnavailableMessage { get => _showPricingUnavailableMessage; set => SetProperty(ref _showPricingUnavailableMessage, value); }

        private string _searchText;
        /// <summary>
        /// What the user types; each change looks up the drug names that match.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                // Only a real change triggers suggestions. SelectDrug, Clear and Initialize write
                // the field and raise the change themselves, so showing a chosen name does not
                // open the suggestion list again.
                if (SetProperty(ref _searchText, value))
                    AutoComplete(value);
            }
        }

        private List<string> _recentSearchList, _topSearches;
        public List<string> RecentSearchList { get => _recentSearchList; set => SetProperty(ref _recentSearchList, value); }
        public List<string> TopSearches { get => _topSearches; set => SetProperty(ref _topSearches, value); }

        private List<DrugNameResult> _drugNames;
        public List<DrugNameResult> DrugNames { get => _drugNames; set => SetProperty(ref _drugNames, value); }

        private DrugNameResult _drugName;
        public DrugNameResult DrugName { get => _drugName; set => SetProperty(ref _drugName, value); }

        private SearchInfo _search;
        /// <summary>
        /// Always raises, even when the same instance is assigned again, so bindings refresh on
        /// every reassignment.
        /// </summary>
        public SearchInfo Search { get => _search; set { _search = value; RaisePropertyChanged(nameof(Search)); } }

        private List<SearchResult> _results;
        public List<SearchResult> Results { get => _results; set => SetProperty(ref _results, value); }

        private SearchResult _selectedResult;
        public SearchResult SelectedResult
        {
            get => _selectedResult;
            set
            {
                // Only a non-null row is handled. SelectResult sets this back to null, which
                // re-enters the setter but stops at the null check, so the same row can be tapped
                // again.
                if (SetProperty(ref _selectedResult, value) && value != null)
                    SelectResult(value);
            }
        }

        private string _locationText;
        public string LocationText { get => _locationText; set => SetProperty(ref _locationText, value); }

        /// <summary>
        /// Black in the location icon is drawn in the theme blue.
        /// </summary>
        public Dictionary<string, string> LocationReplaceMap => new Dictionary<string, string> { ["#000000"] = "#109AD6" };

        public Command CloseCommand { get; }
        public Command SearchCommand { get; }
        public Command SearchBarFocusedCommand { get; }
        public Command DrugNameSelectedCommand { get; }
        public Command EditDrugCommand { get; }
        public Command SwitchDrugCommand { get; }
        public Command EditLocationCommand { get; }
        public Command SelectedRecentDrugCommand { get; }
        public Command SelectedTopDrugCommand { get; }

        public SearchHomeViewModel(INavigationService navigationService, ISession session, IAccountHelper accountHelper, IAuditor auditor,
            ISearchService searchService, IDrugService drugService, IPriceService priceService, ILocation location, IWebApiCaller<IApi> apiCaller)
        {
            _navigation = navigationService;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _searchService = searchService;
            _drugService = drugService;
            _priceService = priceService;
            _location = location;
            _apiCaller = apiCaller;

            CloseCommand = new Command(() => _navigation.GoBackAsync(null, true));
            SearchCommand = new Command(() => SearchByName(SearchText, AnalyticsEvents.Search_Drug));
            // Focusing the bar hides any prices and reloads the recent and top lists.
            SearchBarFocusedCommand = new Command(() => { ShowResults = false; LoadSearches(); });
            DrugNameSelectedCommand = new Command(DrugNameSelected);
            EditDrugCommand = new Command(EditDrug);
            SwitchDrugCommand = new Command(SwitchDrug);
            EditLocationCommand = new Command(EditLocation);
            SelectedRecentDrugCommand = new Command(name => SearchByName((string)name, AnalyticsEvents.Search_Recent));
            SelectedTopDrugCommand = new Command(name => SearchByName((string)name, AnalyticsEvents.Search_Top));
        }

        private async void AutoComplete(string text)
        {
            ShowResults = false;
            // Empty or whitespace text hides the suggestions and sends no request.
            ShowAutoComplete = !string.IsNullOrWhiteSpace(text);
            if (!ShowAutoComplete)
                return;
            // A null reply becomes an empty list. Example: typing "ab" then "abc" starts two
            // requests; if the "ab" reply arrives last, "ab" no longer equals the field and that
            // reply is ignored.
            var names = await _searchService.DrugNames(text);
            // A reply to an older text is dropped.
            if (text == _searchText)
                DrugNames = names?.Select(n => new DrugNameResult { DrugName = n.DisplayName, SeoName = n.SEOName }).ToList() ?? new List<DrugNameResult>();
        }

        private async void LoadSearches()
        {
            // Signed-in users read the account's recent list; everyone else reads the offline one.
            RecentSearchList = _accountHelper.IsSignedIn ? _accountHelper.GetRecentSearches() : _accountHelper.GetRecentSearchesOffline();
            // A null reply shows no top searches.
            TopSearches = await _apiCaller.CallMethodAsync(a => a.TopSearches()) ?? new List<string>();
        }

        /// <summary>
        /// The parameter is the search bar, which gives up the keyboard.
        /// </summary>
        private void DrugNameSelected(object searchBar)
        {
            var selected = DrugName;
            // Nothing happens when no suggestion is selected. The selection is copied and then
            // cleared, so the list deselects and the same name can be picked again.
            if (selected == null)
                return;
            (searchBar as VisualElement)?.Unfocus();
            DrugName = null;
            SelectDrug(selected.DrugName, selected.SeoName, AnalyticsEvents.Search_Drug);
        }

        /// <summary>
        /// A name typed or picked from the recent and top lists: the matching drug name, else the first that the
        /// name service gives.
        /// </summary>
        private async void SearchByName(string name, string analyticsEvent)
        {
            if (string.IsNullOrWhiteSpace(name))
                return;
            // An exact match ignoring case wins, otherwise the first suggestion. For "abc" with
            // suggestions "abc xr" and "ABC", "ABC" is chosen even though it is listed second.
            var names = await _searchService.DrugNames(name) ?? new List<DrugAutoCompleteBM>();
            var found = names.FirstOrDefault(n => string.Equals(n.DisplayName, name, StringComparison.OrdinalIgnoreCase)) ?? names.FirstOrDefault();
            if (found == null)
            {
                // With no suggestion at all, the empty suggestion list is shown as the no-match
                // state.
                DrugNames = new List<DrugNameResult>();
                ShowAutoComplete = true;
                return;
            }
            await SelectDrug(found.DisplayName, found.SEOName, analyticsEvent);
        }

        /// <summary>
        /// Records the search, loads the drug's forms, strengths and quantities and prices its most common one; a
        /// quick add first asks the user to confirm them.
        /// </summary>
        private async Task SelectDrug(string name, string seoName, string analyticsEvent)
        {
            // The field is written directly, so showing the chosen name does not start another
            // suggestion lookup.
            _searchText = name;
            RaisePropertyChanged(nameof(SearchText));
            ShowAutoComplete = false;
            if (_accountHelper.IsSignedIn)
                _accountHelper.SaveSearch(name);
            else
                _accountHelper.SaveSearchOffline(name);
            // The quick-add flag is logged as the text "True" or "False".
            _auditor.LogEvent(analyticsEvent, new Dictionary<string, string> { [AnalyticsEvents.Prop_IsQuickAdd] = _isQuickAdd.ToString() });

            var drugs = await _drugService.GetDrugData(seoName);
            // The drug list is stored before any check, even when it is null. The edit and switch
            // popups, and the "newDrug" branch of OnNavigatedTo, read it under this key.
            _session.Save(SessionKeys.TempStrengths + "-" + _key, drugs);
            // A name match ignoring case wins, otherwise the first drug.
            var drug = drugs?.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)) ?? drugs?.FirstOrDefault();
            if (drug == null)
            {
                // Without drug data, the results area shows the pricing-unavailable message.
                ShowResults = true;
                ShowPricingUnavailableMessage = true;
                return;
            }
            Search = NewSearch(drug);
            if (_isQuickAdd)
            {
                // Quick add stores the search and opens the popup in confirming mode, with the
                // searched name escaped for the query. Pricing then waits until the popup comes
                // back through OnNavigatedTo.
                _session.Save(SessionKeys.TempSearchInfo + "-" + _key, Search);
                await _navigation.NavigateAsync($"EditDrugPopupPage?isQuickAdd=true&isConfirming=true&searched={Uri.EscapeDataString(name ?? string.Empty)}&key={_key}");
                return;
            }
            await RunPricing();
        }

        /// <summary>
        /// The drug at its first form and strength and its most prescribed quantity; a prescription being searched
        /// again keeps its id.
        /// </summary>
        private SearchInfo NewSearch(DrugDataBM drug)
        {
            // The drug must have at least one form, strength and quantity, because First() throws
            // otherwise.
            var strength = drug.Forms.First().Strengths.First();
            var quantity = strength.Quantities.First();
            // A quantity without a value becomes 0, and with no earlier search the prescription id
            // is 0.
            return new SearchInfo
            {
                Drug = drug,
                DoseForm = strength.FormName,
                Strength = strength.Name,
                Quantity = quantity.Value ?? 0,
                DisplayQuantity = quantity.DisplayValue,
                NDC = strength.NDC,
                GPI = strength.GPI,
                IsGeneric = drug.IsGeneric,
                PrescriptionId = Search?.PrescriptionId ?? 0
            };
        }

        /// <summary>
        /// Prices the search at the session's zip, or at the phone's position for "Current"; without a location the
        /// location popup opens first and its zip brings the search back here. The list starts with the location
        /// row, then a row per pharmacy (the lowest price marked), then the coupons under their header.
        /// </summary>
        private async Task RunPricing()
        {
            var zip = _session.Get<string>(SessionKeys.CurrentZip);
            // With no zip in the session, the location popup opens. When it returns with
            // "zipcode", OnNavigatedTo runs pricing again for the current search.
            if (string.IsNullOrEmpty(zip))
            {
                EditLocation();
                return;
            }
            ShowResults = true;
            ShowNoPharmacyMessage = ShowPricingUnavailableMessage = false;
            // Old results are cleared before the awaits, so stale prices are not shown while new
            // ones load.
            Results = null;
            double? lat = null, lon = null;
            // "CURRENT", in any case, means the phone's position; the zip is dropped so the price
            // service gets coordinates only.
            if (zip.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase))
            {
                LocationText = Strings.Search_PharmLocationFormat;
                var (latitude, longitude) = await _location.GetSessionLocation();
                lat = latitude;
                lon = longitude;
                zip = null;
            }
            else
            {
                LocationText = string.Format(Strings.Search_PharmLocationFormatZip, zip);
            }
            var search = Search;
            // The zip is written into the current search object itself, and it is null when
            // pricing uses the position.
            search.ZIPCode = zip;
            // The coupon request starts now and is awaited only after pricing, so the two calls
            // run together.
            var couponsTask = _apiCaller.CallMethodAsync(a => a.Coupons(search.Name));
            var pricing = await _priceService.GetPricing(search.NDC, search.Quantity, zip, lat, lon);

            // A reply with error details counts the same as no reply. Null pharmacies show the
            // unavailable message; an empty list shows the no-pharmacy message instead. For
            // example, zero pharmacies gives unavailable false and no-pharmacy true.
            var pharmacies = pricing?.ErrorDetails == null ? pricing?.Pharmacies : null;
            ShowPricingUnavailableMessage = pharmacies == null;
            ShowNoPharmacyMessage = pharmacies?.Any() == false;
            // The location row always comes first, even when nothing is priced.
            var results = new List<SearchResult> { new SearchResult { IsZipRow = true } };
            foreach (var pharmacy in pharmacies ?? new List<TieredPricingResultBM.PharmacyBM>())
            {
                // Only the price entry from that one partner is used; a pharmacy without that
                // entry gets a null price in its row.
                var price = pharmacy.PriceDetails.FirstOrDefault(p => p.PartnerUsername == "CalsaRel")?.Price;
                // The price goes into the generic or the brand field according to the search's
                // IsGeneric.
                var result = new SearchResult
                {
                    IsPriceResult = true,
                    GenericPrice = search.IsGeneric ? price : null,
                    BrandPrice = search.IsGeneric ? null : price,
                    PharmacyData = new DataAccess.ServiceModels.PharmacyBM
                    {
                        PharmacyName = pharmacy.Name, Address1 = pharmacy.AddressLine1, AddressLine2 = pharmacy.AddressLine2, City = pharmacy.City,
                        StateAbbreviation = pharmacy.State, PostalCode = pharmacy.ZIP, Distance = pharmacy.Distance
                    }
                };
                result.SetPrice(search.IsGeneric);
                results.Add(result);
            }
            // Rows with a null Price are skipped. The cheapest row gets the mark, and on a tie the
            // earlier row wins because OrderBy keeps the original order. Example: prices 12.50,
            // none and 9.99 mark the 9.99 row.
            var lowest = results.Where(r => r.Price != null).OrderBy(r => r.Price).FirstOrDefault();
            if (lowest != null)
                lowest.IsLowestPrice = true;

            var coupons = await couponsTask;
            // The coupon header is added only when at least one coupon came back.
            if (coupons?.Any() == true)
            {
                results.Add(new SearchResult { IsCouponHeader = true });
                results.AddRange(coupons.Select(c => new SearchResult { IsCouponResult = true, Coupon = c }));
            }
            // Results is set once, with the complete list.
            Results = results;
        }

        /// <summary>
        /// A price row opens the locations of that pharmacy to save the drug at; the location row changes the
        /// location; a coupon opens its site.
        /// </summary>
        private void SelectResult(SearchResult result)
        {
            // A row that is none of these three, such as the coupon header, does nothing but is
            // still deselected.
            if (result.IsZipRow)
            {
                EditLocation();
            }
            else if (result.IsCouponResult)
            {
                _auditor.LogEvent(AnalyticsEvents.OpenedCouponLink);
                Browser.OpenAsync(result.Coupon.Link);
            }
            else if (result.HasPrice)
            {
                // The search and the tapped row are stored under this instance's key before
                // navigating, and the key goes in the query so the locations page can read them.
                _session.Save(SessionKeys.TempSearchInfo + "-" + _key, Search);
                _session.Save(SessionKeys.CurrentSearchResult + "-" + _key, result);
                _navigation.NavigateAsync($"NavPage/SearchPharmacyLocations?key={_key}&islowest={result.IsLowestPrice}&fromMedCab={_isSavedSearch}&scriptId={Search.PrescriptionId}", null, true);
            }
            SelectedResult = null;
        }

        private void EditDrug()
        {
            // The popup edits the search stored under this key and comes back with "fromEditPage".
            _session.Save(SessionKeys.TempSearchInfo + "-" + _key, Search);
            _navigation.NavigateAsync($"EditDrugPopupPage?searched={Uri.EscapeDataString(Search.Name ?? string.Empty)}&key={_key}");
        }

        private void SwitchDrug()
        {
            // Does nothing until a search with drug data exists.
            if (Search?.Drug != null)
                _navigation.NavigateAsync($"SwitchDrugPopupPage?key={_key}&seoName={Search.Drug.SeoName}");
        }

        private void EditLocation() => _navigation.NavigateAsync("EditLocationPopupPage");

        private void Clear()
        {
            // Resets to the empty search state without running suggestions, then reloads the
            // recent and top lists.
            _searchText = null;
            RaisePropertyChanged(nameof(SearchText));
            Search = null;
            Results = null;
            ShowResults = ShowAutoComplete = false;
            LoadSearches();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// What the popups and SearchPharmacyLocations send back: a zip, an edited or confirmed drug, the other
        /// variant of the drug, or a saved prescription, which ends the search (and closes a modal one).
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A saved prescription ends the search: the page resets, and a modal page also closes
            // itself.
            if (parameters.TryGetValue("clearSearch", out bool clearSearch) && clearSearch)
            {
                Clear();
                if (IsModalWindow)
                    await _navigation.GoBackAsync(null, true);
                return;
            }
            if (parameters.TryGetValue("fromEditPage", out bool fromEditPage) && fromEditPage)
            {
                // After a finished quick add, the search is read from the shared QuickAddSearch
                // entry, which has no instance key; otherwise it comes from this instance's entry.
                Search = _session.Get<SearchInfo>(parameters.ContainsKey("finishedQuickAdd") ? SessionKeys.QuickAddSearch : SessionKeys.TempSearchInfo + "-" + _key);
            }
            else if (parameters.TryGetValue("newDrug", out bool newDrug) && newDrug)
            {
                // The popup sends the name with " (generic)" or " (brand)" appended, so the stored
                // drugs are matched with the same suffix: a generic drug named "abc" matches "abc
                // (generic)". With no match the search stays as it is.
                var drug = _session.Get<List<DrugDataBM>>(SessionKeys.TempStrengths + "-" + _key)
                    ?.FirstOrDefault(d => d.Name + (d.IsGeneric ? " (generic)" : " (brand)") == parameters.GetValue<string>("name"));
                if (drug == null)
                    return;
                Search = NewSearch(drug);
            }
            else if (!parameters.ContainsKey("zipcode") || Search == null)
            {
                // Any other return, such as a popup closed without a choice, does not reprice; a
                // returned zip reprices only when a search exists.
                return;
            }
            await RunPricing();
        }

        /// <summary>
        /// A saved prescription searched again ("useSavedSearch") comes with its key and its search in the session.
        /// </summary>
        public async void Initialize(INavigationParameters parameters)
        {
            // Parameters that are missing read as false.
            IsModalWindow = parameters.GetValue<bool>("isModalWindow");
            _isQuickAdd = parameters.GetValue<bool>("isQuickAdd");
            LoadSearches();
            // Both "useSavedSearch" and a "key" are required; without them the page waits for the
            // user to type.
            if (parameters.GetValue<bool>("useSavedSearch") && parameters.TryGetValue("key", out string key))
            {
                _key = key;
                _isSavedSearch = true;
                ShowSearch = false;
                _searchText = parameters.GetValue<string>("drugName");
                RaisePropertyChanged(nameof(SearchText));
                // The caller must already have stored the search under this key. Its NDC loads the
                // drug list, which is then stored for the popups.
                var search = _session.Get<SearchInfo>(SessionKeys.TempSearchInfo + "-" + _key);
                var drugs = await _drugService.GetDrugDataByNDC(search.NDC);
                _session.Save(SessionKeys.TempStrengths + "-" + _key, drugs);
                // An existing Drug is kept; otherwise the name match ignoring case, else the first
                // drug.
                search.Drug = search.Drug ?? drugs?.FirstOrDefault(d => string.Equals(d.Name, search.Name, StringComparison.OrdinalIgnoreCase)) ?? drugs?.FirstOrDefault();
                Search = search;
                await RunPricing();
            }
        }

        /// <summary>
        /// A drug name the name service suggests.
        /// </summary>
        public class DrugNameResult
        {
            public string DrugName { get; set; }
            public string SeoName { get; set; }
        }
    }
}
