/*
 * A popup view model that lets the user re-pick the drug, dose form, strength and quantity of a
 * saved search and then writes the edited SearchInfo back. Initialize reads the navigation
 * parameters, loads the SearchInfo stored under a keyed session entry, and starts Load, which
 * fetches drug data and builds a Drug, DoseForm, Strength and Quantity tree. Each selection setter
 * fills the list for the next level, so selections must be made top-down. The focus and unfocus
 * commands share the _updated flags so that changing one picker resets the pickers below it to
 * their first entries. Update copies the selections into Search, saves it, signals listeners and
 * navigates back.
 */
using App.Common.ZalviDor.BusinessModels;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using App3.Views;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EditDrugPopupPageViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly ISession _session;
        private readonly INavigationService _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAuditor _auditor;
        private readonly IDrugService _drugService;
        /// <summary>
        /// Search text from the "searched" parameter; Load picks the first drug whose display name
        /// contains it, ignoring case.
        /// </summary>
        private string _searchedName;
        private bool _isQuickAdd;
        /// <summary>
        /// Suffix of the session key the search was read from; Initialize takes the "key"
        /// parameters only while this is empty, so later Initialize calls do not reload.
        /// </summary>
        private string _key;
        /// <summary>
        /// Each flag is set by its selection setter and cleared by the matching Focused command, so
        /// an Unfocused handler sees true only when a value was picked during that focus. Load's
        /// assignments also set all three.
        /// </summary>
        private bool _updatedName;
        private bool _updatedDoseForm;
        private bool _updatedStrength;

        private SearchInfo _search;
        public SearchInfo Search
        {
            get => _search;
            set => SetProperty(ref _search, value);
        }

        private bool _isConfirmScreen;
        public bool IsConfirmScreen
        {
            get => _isConfirmScreen;
            set => SetProperty(ref _isConfirmScreen, value);
        }

        #region Object Lists

        private List<Drug> _drugs;
        public List<Drug> Drugs
        {
            get => _drugs;
            set => SetProperty(ref _drugs, value);
        }

        private Drug _selectedDrug;
        public Drug SelectedDrug
        {
            get => _selectedDrug;
            set
            {
                // A null drug leaves DoseForms null, which CanUpdate and the cascade treat as
                // nothing to select.
                SetProperty(ref _selectedDrug, value);
                UpdateCommand.ChangeCanExecute();
                DoseForms = value?.DoseForms;
                _updatedName = true;
            }
        }

        private List<DoseForm> _doseForms;
        public List<DoseForm> DoseForms
        {
            get => _doseForms;
            set => SetProperty(ref _doseForms, value);
        }

        private DoseForm _selectedDoseForm;
        public DoseForm SelectedDoseForm
        {
            get => _selectedDoseForm;
            set
            {
                SetProperty(ref _selectedDoseForm, value);
                UpdateCommand.ChangeCanExecute();
                Strengths = value?.Strengths;
                // Picking a dose form refreshes the icon and replaces Strengths; a null form
                // clears both the strength list and the icon name.
                UpdateDoseFormIcon(value?.Name);
                _updatedDoseForm = true;
            }
        }

        private string _doseFormIconUrl;
        public string DoseFormIconUrl
        {
            get => _doseFormIconUrl;
            set => SetProperty(ref _doseFormIconUrl, value);
        }

        private List<Strength> _strengths;
        public List<Strength> Strengths
        {
            get => _strengths;
            set => SetProperty(ref _strengths, value);
        }

        private Strength _selectedStrength;
        public Strength SelectedStrength
        {
            get => _selectedStrength;
            set
            {
                SetProperty(ref _selectedStrength, value);
                UpdateCommand.ChangeCanExecute();
                Quantities = value?.Quantities;
                _updatedStrength = true;
            }
        }

        private List<Quantity> _quantities;
        public List<Quantity> Quantities
        {
            get => _quantities;
            set => SetProperty(ref _quantities, value);
        }

        private Quantity _selectedQuantity;
        public Quantity SelectedQuantity
        {
            get => _selectedQuantity;
            set
            {
                SetProperty(ref _selectedQuantity, value);
                UpdateCommand.ChangeCanExecute();
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Enabled only while dose form, strength and quantity are all selected; each selection
        /// setter calls ChangeCanExecute so the button state follows the pickers.
        /// </summary>
        public Command UpdateCommand { get; set; }

        public Command CancelCommand { get; set; }

        public Command OnTapCommand { get; set; }

        public Command NameFocusedCommand { get; set; }
        public Command NameUnfocusedCommand { get; set; }
        public Command DoseFormFocusedCommand { get; set; }
        public Command DoseFormUnfocusedCommand { get; set; }
        public Command StrengthFocusedCommand { get; set; }
        public Command StrengthUnfocusedCommand { get; set; }
        #endregion

        public EditDrugPopupPageViewModel(ISession session, INavigationService navigation,
            IEventAggregator eventAggregator, IAuditor auditor, IDrugService drugService)
        {
            _session = session;
            _navigationService = navigation;
            _eventAggregator = eventAggregator;
            _auditor = auditor;
            _drugService = drugService;
            UpdateCommand = new Command(Update, CanUpdate);
            CancelCommand = new Command(Cancel);
            OnTapCommand = new Command(OnTap);


            // Focus clears the flag for that level; the paired Unfocused command then acts only if
            // the setter set it again.
            NameFocusedCommand = new Command((a) => { _updatedName = false; });
            NameUnfocusedCommand = new Command((a) => { OnNameUnfocused(a); });
            DoseFormFocusedCommand = new Command((a) => { _updatedDoseForm = false; });
            DoseFormUnfocusedCommand = new Command((a) => { OnDoseFormUnfocused(a); });
            StrengthFocusedCommand = new Command((a) => { _updatedStrength = false; });
            StrengthUnfocusedCommand = new Command((a) => { OnStrengthUnfocused(a); });
        }

        /// <summary>
        /// For a tapped Picker, waits 100 ms, drops focus if it still has it, then focuses again,
        /// so the picker gets a fresh Focus call even when it already had focus. Other sender types
        /// are ignored.
        /// </summary>
        private async void OnTap(object obj)
        {
            if (obj is Picker picker)
            {
                await Task.Delay(100);
                if (picker.IsFocused)
                {
                    picker.Unfocus();
                }
                picker.Focus();
            }
        }

        /// <summary>
        /// Selections are assigned in tree order because each setter fills the list the next lookup
        /// searches. Strength and quantity fall back to the first entry when no exact match exists;
        /// dose form has no fallback, so an unmatched name leaves strengths and quantities null.
        /// Example: Search.Quantity 45 with values 30, 60, 90 selects 30; with 60 it selects 60.
        /// </summary>
        private async Task Load()
        {
            try
            {
                // Get drug information
                var result = await _drugService.GetDrugDataByNDC(Search.NDC);
                var drugs = result.Select(d => new Drug(d)).ToList();
                Drugs = drugs;

                Drug drug = Drugs?.FirstOrDefault(d => d.Name.ToLower().Contains(_searchedName.ToLower()));
                SelectedDrug = drug;

                DoseForm doseForm = DoseForms?.FirstOrDefault(d => d.Name == Search.DoseForm);
                SelectedDoseForm = doseForm;

                Strength strength = Strengths?.FirstOrDefault(s => s.Name == Search.Strength)
                    ?? Strengths?.FirstOrDefault();
                SelectedStrength = strength;

                Quantity quantity = Quantities?.FirstOrDefault(q => q.Value == Search.Quantity)
                    ?? Quantities?.FirstOrDefault();
                SelectedQuantity = quantity;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reuses SearchInfo's icon lookup by building a throwaway instance that carries only the
        /// dose form name.
        /// </summary>
        private void UpdateDoseFormIcon(string doseForm)
        {
            var temp = new SearchInfo()
            {
                DoseForm = doseForm
            };

            DoseFormIconUrl = temp.DoseFormIconUrl;
        }

        /// <summary>
        /// Cascade: a changed drug selects the first dose form, whose setter sets _updatedDoseForm,
        /// so OnDoseFormUnfocused goes on to select the first strength and then the first quantity.
        /// Example: picking a new drug yields its first form, that form's first strength and that
        /// strength's first quantity.
        /// </summary>
        private async Task OnNameUnfocused(object a)
        {
            if (!_updatedName)
            {
                return;
            }

            await Task.Delay(25);
            SelectedDoseForm = DoseForms?.FirstOrDefault();
            OnDoseFormUnfocused(a);
        }

        /// <summary>
        /// Last step of the cascade: a changed strength only resets the quantity.
        /// </summary>
        private async Task OnStrengthUnfocused(object a)
        {
            if (!_updatedStrength)
            {
                return;
            }

            await Task.Delay(25);
            SelectedQuantity = Quantities?.FirstOrDefault();
        }

        private async Task OnDoseFormUnfocused(object obj)
        {
            if (!_updatedDoseForm)
            {
                return;
            }

            await Task.Delay(25);
            SelectedStrength = Strengths?.FirstOrDefault();
            OnStrengthUnfocused(obj);
        }

        #region Command Methods

        private void Cancel(object obj)
        {
            _ = _navigationService.GoBackAsync();
        }

        /// <summary>
        /// CanUpdate guarantees dose form, strength and quantity are set before this runs.
        /// IsGeneric is read back from the " (generic)" suffix the Drug constructor adds, so "X
        /// (generic)" gives true and "X (brand)" false. GPI and NDC come from the chosen strength,
        /// not from the drug.
        /// </summary>
        private void Update(object obj)
        {
            Search.DoseForm = SelectedDoseForm.Name;
            Search.Strength = SelectedStrength.Name;
            Search.Quantity = SelectedQuantity.Value;
            Search.DisplayQuantity = SelectedQuantity.Name;
            Search.IsGeneric = SelectedDrug.Name.Contains("(generic)");
            Search.Drug = SelectedDrug.DrugData;
            Search.GPI = SelectedStrength.GPI;
            Search.NDC = SelectedStrength.NDC;

            // Quick add produces "fromEditPage=true&finishedQuickAdd=true"; otherwise only
            // "fromEditPage=true" goes back.
            string goBackParams = "fromEditPage=true";
            if (_isQuickAdd)
            {
                _session.Save(SessionKeys.QuickAddSearch, Search);
                goBackParams += "&finishedQuickAdd=true";
            }
            else
            {
                // Writes back under the same key Initialize read from, and publishes the key so
                // listeners can tell which entry changed.
                _session.Save(SessionKeys.TempSearchInfo + "-" + _key, Search);
                _eventAggregator.GetEvent<DrugInfoChangedEvent>().Publish(new DrugInfoChangedEventArgs()
                {
                    Key = _key,
                    Drug = Search
                });
            }

            _auditor.LogEvent(AnalyticsEvents.EditedDrug);
            _ = _navigationService.GoBackAsync(new NavigationParameters(goBackParams));
        }

        private bool CanUpdate(object arg)
        {
            bool hasDoseForm = SelectedDoseForm != null;
            bool hasStrength = SelectedStrength != null;
            bool hasQuantity = SelectedQuantity != null;

            return hasDoseForm && hasStrength && hasQuantity;
        }

        #endregion

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// A null parameter set is ignored. "isQuickAdd" and "isConfirming" are read on every call,
        /// independent of whether the key was already taken.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            if (parameters == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(_key) && parameters.TryGetValue<string>("key", out string key))
            {
                _key = key;
                if (parameters.TryGetValue<string>("searched", out string searched))
                {
                    _searchedName = searched;
                }

                Search = _session.Get<SearchInfo>(SessionKeys.TempSearchInfo + "-" + _key);
                Load();
            }

            if (parameters.TryGetValue("isQuickAdd", out bool isQuickAdd))
            {
                _isQuickAdd = isQuickAdd;
            }

            if (parameters.TryGetValue("isConfirming", out bool isConfirming))
            {
                IsConfirmScreen = isConfirming;
            }
        }

        /// <summary>
        /// Display name gets " (generic)" or " (brand)" appended; Update relies on that suffix to
        /// set IsGeneric.
        /// </summary>
        public class Drug
        {
            public string Name { get; set; }
            public List<DoseForm> DoseForms { get; set; }
            public DrugDataBM DrugData { get; set; }

            public Drug() { }
            public Drug(DrugDataBM drug)
            {
                Name = $"{drug.Name}" +
                    $"{(drug.IsGeneric ? " (generic)" : " (brand)")}";
                DoseForms = drug.Forms.Select(f => new DoseForm(f)).ToList();
                DrugData = drug;
            }
        }

        public class DoseForm
        {
            public string Name { get; set; }
            public List<Strength> Strengths { get; set; }

            public DoseForm() { }
            public DoseForm(DrugDataBM.FormBM form)
            {
                Name = form.Name;
                Strengths = form.Strengths.Select(s => new Strength(s)).ToList();
            }
        }

        public class Strength
        {
            public string Name { get; set; }
            public string GPI { get; set; }
            public string NDC { get; set; }
            public List<Quantity> Quantities { get; set; }

            public Strength() { }
            public Strength(DrugDataBM.StrengthBM strength)
            {
                Name = strength.Name;
                GPI = strength.GPI;
                NDC = strength.NDC;
                // The numeric value drives matching against Search.Quantity and equality;
                // DisplayValue is only shown and copied to DisplayQuantity.
                Quantities = strength.Quantities.Select(q => new Quantity
                {
                    Value = q.Value.Value,
                    Name = q.DisplayValue
                }).ToList();
            }
        }

        /// <summary>
        /// Equality uses Value alone, so 30 named "30 tablets" equals 30 named "30"; comparing with
        /// null gives false because the nullable value boxes to null.
        /// </summary>
        public class Quantity : IEquatable<Quantity>
        {
            public string Name { get; set; }
            public decimal Value { get; set; }

            public bool Equals(Quantity other)
            {
                return Value.Equals(other?.Value);
            }
        }
    }
}
