/*
 * Wraps a pharmacy record from either of two PharmacyBM shapes into a selectable list item. Each
 * constructor copies fields onto the inherited PharmacyBM properties. IsSelected raises
 * PropertyChanged so bound views can follow the selection.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App3.DataAccess.ServiceModels;

namespace App3.SharedClasses
{
    public class PharmacyLocation : PharmacyBM, INotifyPropertyChanged
    {
        bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            // Raises the event on every assignment, even when the new value equals the old one.
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public PharmacyLocation(PharmacyBM data)
        {
            Address1 = data.Address1;
            Address2 = data.Address2;
            City = data.City;
            Distance = data.Distance;
            Latitude = data.Latitude;
            Longitude = data.Longitude;
            Nabp = data.Nabp;
            PharmacyName = data.PharmacyName;
            PostalCode = data.PostalCode;
            StateAbbreviation = data.StateAbbreviation;
            BusinessPhoneDisplay = data.BusinessPhoneDisplay;
            BusinessPhoneValue = data.BusinessPhoneValue;
        }

        /// <summary>
        /// Maps from the other PharmacyBM shape, whose member names differ (NABP, Name, Zip,
        /// State). The two business phone properties are not set here, so they keep whatever the
        /// base class gives them.
        /// </summary>
        public PharmacyLocation(global::App.Common.ZalviDor.BusinessModels.PharmacyBM data)
        {
            Address1 = data.Address1;
            Address2 = data.Address2;
            City = data.City;
            Distance = data.Distance;
            Latitude = data.Latitude;
            Longitude = data.Longitude;
            Nabp = data.NABP;
            PharmacyName = data.Name;
            PostalCode = data.Zip;
            StateAbbreviation = data.State;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
