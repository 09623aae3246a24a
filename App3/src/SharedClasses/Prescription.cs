/*
 * Holds one saved drug with its pricing for display. The constructor or UpdateDrug stores the drug
 * plus two pricing results, one for the saved pharmacy and one across all pharmacies. Update then
 * derives the saved price, the lowest price, and the pharmacy names and addresses from them,
 * reading only price details from one partner username. The Price and LowestPrice setters also
 * notify the computed IsLowestPrice and HasLowerPrices flags, and Update ends by raising
 * PropertyChanged for every property. Two prescriptions are equal when their drugs are equal.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using App.Common.ZalviDor.BusinessModels;
using App3.DataAccess.ServiceModels;
using App3.Helpers;

namespace App3.SharedClasses
{
    public class Prescription : INotifyPropertyChanged, IEquatable<Prescription>
    {
        #region Properties
        /// <summary>
        /// Update sets this only while it is still 0, so a later drug carrying a different id does
        /// not replace it.
        /// </summary>
        public long PrescriptionId { get; private set; }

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

        public SavedDrug Drug { get; set; }

        /// <summary>
        /// The override flag is set by Update and nothing resets it, so once set this stays false
        /// even after later updates.
        /// </summary>
        public bool HasPharmacy => !string.IsNullOrEmpty(Drug?.Nabp) && !_hasPharmacyOverride;

        bool _hasPharmacyOverride = false;

        public bool IsPricingUnavailable { get; set; }

        public bool HasSuppressionError { get; set; }

        /// <summary>
        /// With a pharmacy, a Price equal to or below LowestPrice counts as lowest. For example,
        /// Price 12 and LowestPrice 12 give true here and false for HasLowerPrices, while Price 15
        /// flips both. Without a pharmacy both flags are false.
        /// </summary>
        public bool IsLowestPrice => HasPharmacy && !(Price > LowestPrice);
        public bool HasLowerPrices => HasPharmacy && Price > LowestPrice;

        public string Name => Drug?.Name;
        public string Details => Drug?.DoseForm + " " + Drug?.Strength;
        public string IconSource => Drug?.DoseForm?.GetDoseFormIcon();

        public string PharmacyName { get; set; }
        public string LowestPharmacyName { get; set; }

        public string PharmacyAddress { get; set; }
        public string LowestPharmacyAddress { get; set; }

        // New implementation properties
        TieredPricingResultBM _allPrices;
        TieredPricingResultBM _savedPrice;
        /// <summary>
        /// First pharmacy of the saved pricing result; it is null when that result or its list is
        /// null or empty.
        /// </summary>
        TieredPricingResultBM.PharmacyBM _savedPharmacy;
        TieredPricingResultBM.PharmacyBM _lowestPricePharmacy;
        #endregion

        #region Constructors
        public Prescription()
        {

        }

        /// <summary>
        /// Runs Update at once, so prices and addresses are ready after construction. The
        /// parameterless constructor leaves them at their defaults.
        /// </summary>
        public Prescription(SavedDrug drug, TieredPricingResultBM savedPrice, TieredPricingResultBM allPrices)
        {
            Drug = drug;
            _savedPrice = savedPrice;
            _allPrices = allPrices;

            Update();
        }

        /// <summary>
        /// Replaces all three inputs, even with null, and recomputes. The lowest-price fields may
        /// survive from the previous call, as Update explains.
        /// </summary>
        public void UpdateDrug(SavedDrug drug, TieredPricingResultBM savedPrice, TieredPricingResultBM allPrices)
        {
            Drug = drug;
            _savedPrice = savedPrice;
            _allPrices = allPrices;

            Update();
        }
        #endregion

        #region Methods
        /// <summary>
        /// _savedPharmacy must be assigned before HasPharmacy is read, because the override set
        /// here changes HasPharmacy and therefore IsLowestPrice and HasLowerPrices.
        /// </summary>
        void Update()
        {
            if(PrescriptionId == 0 && Drug != null && Drug.PrescriptionId > 0)
            {
                PrescriptionId = Drug.PrescriptionId;
            }

            _savedPharmacy = _savedPrice?.Pharmacies?.FirstOrDefault();

            // A drug that has an NABP but no saved pricing pharmacy is treated as having no
            // pharmacy from this point on.
            if (_savedPharmacy is null && HasPharmacy)
                _hasPharmacyOverride = true;

            // Only the price detail from partner "CalsaRel" counts. If there is no saved pharmacy
            // or no such detail, Price is 0.
            Price = _savedPharmacy?.PriceDetails?.FirstOrDefault(pd => pd.PartnerUsername == "CalsaRel")?.Price ?? 0;

            PharmacyName = _savedPharmacy?.Name;
            string pharmacyLine2 = $"{_savedPharmacy?.AddressLine1?.Trim()}{(string.IsNullOrEmpty(_savedPharmacy?.AddressLine2?.Trim()) ? string.Empty : $" {_savedPharmacy.AddressLine2.Trim()}")}";
            // Null when there is no saved pharmacy, so a bound view gets no text instead of a
            // string of bare commas.
            PharmacyAddress = _savedPharmacy is null ? null : $"{pharmacyLine2}, {_savedPharmacy.City}, {_savedPharmacy.State} {_savedPharmacy.ZIP}";

            // A pharmacy with no matching price is skipped. PriceDetails must be non-null on every
            // pharmacy.
            _lowestPricePharmacy = _allPrices?.Pharmacies?.Where(p => p.PriceDetails.FirstOrDefault(pd => pd.PartnerUsername == "CalsaRel")?.Price != null).OrderBy(p => p.PriceDetails.FirstOrDefault(pd => pd.PartnerUsername == "CalsaRel")?.Price).FirstOrDefault();
            // With no priced pharmacies, the lowest-price fields keep their earlier values.
            if (_lowestPricePharmacy is not null)
            {
                LowestPrice = _lowestPricePharmacy.PriceDetails.FirstOrDefault(pd => pd.PartnerUsername == "CalsaRel")?.Price ?? 0;
                // When several pharmacies tie for the lowest price, the first one in the list
                // wins, because OrderBy keeps equal items in their original order.
                LowestPharmacyName = _lowestPricePharmacy.Name;
                pharmacyLine2 = $"{_lowestPricePharmacy?.AddressLine1?.Trim()}{(string.IsNullOrEmpty(_lowestPricePharmacy?.AddressLine2?.Trim()) ? string.Empty : $" {_lowestPricePharmacy.AddressLine2.Trim()}")}";
                LowestPharmacyAddress = $"{pharmacyLine2}, {_lowestPricePharmacy.City}, {_lowestPricePharmacy.State} {_lowestPricePharmacy.ZIP}";
            }



            // Under the INotifyPropertyChanged convention, an empty name means all properties
            // changed. This also covers plain auto-properties such as PharmacyName, which raise
            // nothing on their own.
            OnPropertyChanged(string.Empty);
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Equatable
        /// <summary>
        /// Equality rests on SavedDrug.Equals, which compares Gpi alone. A null Drug on this side
        /// gives false, even when compared with itself.
        /// </summary>
        public bool Equals(Prescription other)
        {
            if (other == null || Drug == null) return false;
            return Drug.Equals(other.Drug);
        }
        #endregion
    }
}
