/*
 * Represents one row of a search result list, with flags such as IsZipRow, IsPriceResult and
 * IsCouponHeader marking the row's kind. Price rows carry both brand and generic prices, and
 * SetPrice copies one of them into Price. HasPrice and IsLowestPrice notify bindings on set, but
 * the row-kind flags and the price properties do not notify on their own.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App3.DataAccess.ServiceModels;

namespace App3.SharedClasses
{
    public class SearchResult : INotifyPropertyChanged
    {
        #region Properties
        public bool IsSkeleton { get; set; }
        public bool IsZipRow { get; set; }
        public bool IsPriceResult { get; set; }
        public bool IsCouponHeader { get; set; }
        public bool IsCouponResult { get; set; }

        bool _hasPrice;
        public bool HasPrice
        {
            get => _hasPrice;
            set
            {
                _hasPrice = value;
                OnPropertyChanged(nameof(HasPrice));
            }
        }
        public string Name => PharmacyData?.PharmacyName;

        public decimal? Price { get; set; }
        public decimal? BrandPrice { get; set; }
        public decimal? GenericPrice { get; set; }

        bool _isLowestPrice;
        public bool IsLowestPrice
        {
            get => _isLowestPrice;
            set
            {
                _isLowestPrice = value;
                OnPropertyChanged(nameof(IsLowestPrice));
            }
        }

        public PharmacyBM PharmacyData { get; set; }

        /// <summary>
        /// Picks the price for the brand or generic choice and resets IsLowestPrice to false, so
        /// the caller must mark the cheapest row again after each switch. HasPrice becomes true
        /// even when the chosen price is null.
        /// </summary>
        public void SetPrice(bool showGeneric)
        {
            Price = showGeneric ? GenericPrice : BrandPrice;
            HasPrice = true;
            OnPropertyChanged(nameof(Price));
            IsLowestPrice = false;
        }

        public string CouponName => Coupon?.CouponName;
        public CouponBM Coupon { get; set; }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
