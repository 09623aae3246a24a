/*
 * Prices one saved drug from per-pharmacy brand and generic prices, as an Obsolete-marked sibling
 * of Prescription built on other pricing models. The constructor stores the drug, a saved-pharmacy
 * result, an all-pharmacy result and a pharmacy list. UpdateDrug swaps in the drug and any
 * non-null results. Update checks for suppression, picks generic or brand prices by
 * Drug.IsGeneric, finds the cheapest pharmacy and looks it up in the list by NABP. Pharmacy
 * display properties come from the drug's own PharmacyLocation when it is set, and otherwise from
 * that cheapest pharmacy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using App3.DataAccess.LocalDB.EntityModels;
using App3.DataAccess.ServiceModels;
using App3.Helpers;

namespace App3.SharedClasses
{
    [Obsolete]
    public class PrescriptionData : INotifyPropertyChanged
    {
        #region Properties
        bool _isSkeleton;
        public bool IsSkeleton
        {
            get => _isSkeleton;
            set
            {
                _isSkeleton = value;
                OnPropertyChanged(nameof(IsSkeleton));
            }
        }

        decimal _price;
        public decimal Price
        {
            get => _price;
            set
            {
                _price = value;
                OnPropertyChanged(nameof(Price));
                OnPropertyChanged(nameof(IsLowestPrice));
                OnPropertyChanged(nameof(HasLowerPrices));
            }
        }

        decimal _lowestPrice;
        public decimal LowestPrice
        {
            get => _lowestPrice;
            set
            {
                _lowestPrice = value;
                OnPropertyChanged(nameof(LowestPrice));
                OnPropertyChanged(nameof(IsLowestPrice));
                OnPropertyChanged(nameof(HasLowerPrices));
            }
        }

        public string LowestPricePharmacy => LowestPharmacyBM?.PharmacyName;

        /// <summary>
        /// Tests the drug's PharmacyLocation object rather than an NABP string.
        /// </summary>
        public bool HasPharmacy => Drug?.PharmacyLocation is not null;
        /// <summary>
        /// Uses exact equality, so a Price below LowestPrice makes both flags false.
        /// </summary>
        public bool IsLowestPrice => HasPharmacy && Price == LowestPrice;
        public bool HasLowerPrices => HasPharmacy && LowestPrice < Price;

        public bool HasSuppressionError { get; set; }
        public bool IsPricingUnavailable { get; set; }

        public string Name => Drug?.Name;

        public bool IsGeneric => Drug?.IsGeneric ?? false;
        public bool IsBrand => !IsGeneric;
        public string Details => Drug?.DoseForm + " " + Drug?.Strength;
        public string IconSource => Drug?.DoseForm?.GetDoseFormIcon();

        /// <summary>
        /// When the drug has no pharmacy, the name, address and phone come from LowestPharmacyBM.
        /// They are null or partial when no cheapest pharmacy was matched.
        /// </summary>
        public string PharmacyName => HasPharmacy ? Drug?.PharmacyLocation?.Name : LowestPricePharmacy;
        public string PharmacyAddress => HasPharmacy ? Drug?.PharmacyLocation?.Address1 + ", " + Drug?.PharmacyLocation?.AddressLine2 : LowestPharmacyBM?.Address1 + ", " + LowestPharmacyBM?.AddressLine2;
        public string PharmacyPhone => HasPharmacy ? Drug?.PharmacyLocation?.PhoneNumber : LowestPharmacyBM?.BusinessPhoneDisplay;
        public string PharmacyNabp => Drug?.PharmacyLocation?.NABP;

        public SavedDrug Drug { get; set; }
        public List<PharmacyBM> Pharmacies { get; set; }

        PricingResponseBM.DrugPricingBM _savedPrice;
        PricingResponseBM.DrugPricingBM _allPrices;
        public PharmacyBM LowestPharmacyBM { get; set; }
        #endregion

        #region Constructors
        public PrescriptionData() { }

        public PrescriptionData(SavedDrug drug, PricingResponseBM.DrugPricingBM savedPrice, PricingResponseBM.DrugPricingBM allPrices, List<PharmacyBM> pharmacies)
        {
            Drug = drug;
            _savedPrice = savedPrice;
            _allPrices = allPrices;
            Pharmacies = pharmacies;

            Update();
        }

        /// <summary>
        /// Null pricing arguments keep the previous results rather than clearing them. The pharmacy
        /// list given to the constructor stays as it was.
        /// </summary>
        public void UpdateDrug(SavedDrug drug, PricingResponseBM.DrugPricingBM savedPrice = null, PricingResponseBM.DrugPricingBM allPrices = null)
        {
            Drug = drug;
            if (savedPrice is not null)
                _savedPrice = savedPrice;
            if (allPrices is not null)
                _allPrices = allPrices;

            Update();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Drug must be non-null, since Drug.IsGeneric is read first.
        /// </summary>
        void Update()
        {
            bool showGeneric = Drug.IsGeneric;

            // Any brand or generic suppression flag on either result skips all pricing, so Price
            // and LowestPrice then keep their earlier values.
            HasSuppressionError = (_savedPrice?.IsBrandSuppressed ?? false) ||
                (_allPrices?.IsBrandSuppressed ?? false) ||
                (_savedPrice?.IsGenericSuppressed ?? false) ||
                (_allPrices?.IsGenericSuppressed ?? false);

            if (HasSuppressionError is false)
            {
                // Saved Price
                var price = _savedPrice?.PharmacyPrices?.FirstOrDefault();
                // Uses the first saved pharmacy price. A null list, an empty list or a missing
                // price of the chosen type gives 0.
                Price = (showGeneric ? price?.GenericPrice : price?.BrandPrice) ?? decimal.Zero;

                // Lowest Price
                var lowestPrice = _allPrices?.PharmacyPrices?.OrderBy(p => showGeneric ? p.GenericPrice : p.BrandPrice).FirstOrDefault();
                // When there are no all-pharmacy prices, LowestPrice and LowestPharmacyBM keep
                // their earlier values.
                if (lowestPrice is not null)
                {
                    LowestPrice = (showGeneric ? lowestPrice?.GenericPrice : lowestPrice?.BrandPrice) ?? decimal.Zero;
                    // Null when the cheapest NABP is not in Pharmacies or the list is null.
                    LowestPharmacyBM = Pharmacies?.FirstOrDefault(p => p.Nabp == lowestPrice!.NABP);
                }

                // A drug without its own pharmacy shows the cheapest price. For example,
                // LowestPrice 8 makes Price 8, and both flags stay false because HasPharmacy is
                // false.
                if (HasPharmacy is false)
                    Price = LowestPrice;
            }

            // Refreshes every binding, including the read-only pharmacy properties that raise
            // nothing themselves.
            OnPropertyChanged(string.Empty);
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
