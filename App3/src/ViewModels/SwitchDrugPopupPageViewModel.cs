/*
 * Lets the user pick one drug strength from a list held in the session and hands the choice back
 * to the previous page. Initialize reads the "key" parameter, loads the matching session list into
 * Drugs, and then preselects the entry whose SeoName matches the "seoName" parameter. That order
 * matters, because the preselection searches Drugs. Select keeps a single entry marked, and
 * UpdateCommand is enabled only while one is marked. Update returns newDrug, name and seoName
 * through GoBackAsync parameters.
 */
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Models;
using App3.Helpers;
using App3.Interfaces;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class SwitchDrugPopupPageViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly INavigationService _navigationService;
        private readonly ISession _session;

        #region Private Fields
        /// <summary>
        /// Holds the key from the navigation parameters that was used to build the session lookup.
        /// </summary>
        private string _key;
        #endregion

        private ObservableCollection<Drug> _drugs;
        public ObservableCollection<Drug> Drugs
        {
            get => _drugs;
            set => SetProperty(ref _drugs, value);
        }

        public Command UpdateCommand { get; set; }
        public Command CancelCommand { get; set; }
        public Command SelectCommand { get; set; }

        public SwitchDrugPopupPageViewModel(INavigationService navigationService, ISession session)
        {
            _navigationService = navigationService;
            _session = session;
            Drugs = new ObservableCollection<Drug>();

            UpdateCommand = new Command(Update, CanUpdate);
            CancelCommand = new Command(Cancel);
            SelectCommand = new Command(Select);
        }

        private void Select(object obj)
        {
            var selectedDrug = (Drug)obj;
            // Unmarks every other entry so at most one is selected, which is what Update's
            // FirstOrDefault relies on.
            foreach (var item in Drugs.Where(d => d.IsSelected))
            {
                item.IsSelected = false;
            }
            selectedDrug.IsSelected = true;
            // Re-runs CanUpdate so the update button turns on once a drug is marked.
            UpdateCommand.ChangeCanExecute();
        }


        private void Cancel(object obj)
        {
            _navigationService.GoBackAsync();
        }

        /// <summary>
        /// Returns true only when the list exists and at least one entry is selected.
        /// </summary>
        private bool CanUpdate(object arg)
        {
            var dr = Drugs;
            if(dr == null)
            {
                return false;
            }
            return dr.Any(d => d.IsSelected);
        }

        private void Update(object obj)
        {
            var selectedDrug = Drugs.FirstOrDefault(d => d.IsSelected);
            // The name is URI-escaped so spaces and symbols don't break the query string. It
            // carries the suffix added by Drug, for example "Foo (brand)".
            var parameters = new NavigationParameters($"newDrug=true&name={Uri.EscapeDataString(selectedDrug?.Name ?? string.Empty)}&seoName={selectedDrug?.SeoName}");
            _navigationService.GoBackAsync(parameters);
        }

        private void Load(List<DrugDataBM> drugData)
        {
            // Clears first, so a repeat load replaces the list and does not append to it.
            Drugs.Clear();
            foreach (var drug in drugData.Select(d => new Drug(d )))
            {
                Drugs.Add(drug);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("key", out string key))
                {
                    _key = key;
                    // The session key is TempStrengths joined to the passed key by a hyphen. For
                    // example, key "42" reads the entry stored under TempStrengths + "-42".
                    var drugData = _session.Get<List<DrugDataBM>>(SessionKeys.TempStrengths + "-" + _key);

                    Load(drugData);
                }

                if (parameters.TryGetValue("seoName", out string seoName))
                {
                    // The comparison ignores case, so "foo-xr" matches "Foo-XR". If nothing
                    // matches, no entry is preselected.
                    var drug = Drugs.FirstOrDefault(d => d.SeoName.Equals(seoName, StringComparison.InvariantCultureIgnoreCase));
                    if (drug != null)
                    {
                        drug.IsSelected = true;
                    }
                }
            }

        }

        /// <summary>
        /// Wraps each DrugDataBM with a selection flag and raises PropertyChanged, so bound item
        /// views update when the flag flips.
        /// </summary>
        public class Drug : DrugDataBM, INotifyPropertyChanged
        {
            private bool _isSelected;

            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    // Raises the change event on every set, even when the value is the same.
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }

            public Drug(DrugDataBM drugData)
            {
                // Only Name and SeoName are copied. For example, "Foo" with IsGeneric true becomes
                // "Foo (generic)", and false gives "Foo (brand)".
                Name = drugData.Name + (drugData.IsGeneric ? " (generic)" : " (brand)");
                SeoName = drugData.SeoName;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {

                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

            }
        }
    }
}
