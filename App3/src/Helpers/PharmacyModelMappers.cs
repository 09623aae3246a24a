/*
 * Maps pharmacy records from the service model into the local database entity model. Several
 * fields are renamed along the way, and the coordinates are converted to double. As with the drug
 * mappers, the list method runs the single-item method on each element, and null input yields
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using DataPharmacy = App3.DataAccess.LocalDB.EntityModels.PharmacyData;
using BusinessPharmacy = App3.DataAccess.ServiceModels.PharmacyBM;

namespace App3.Helpers
{
    public static class PharmacyModelMappers
    {
        #region Convert Business Model to Data Model

        public static List<DataPharmacy> ToDataModels(this IEnumerable<BusinessPharmacy> bms)
        {
            if (bms == null)
                return null;

            // A null pharmacy in the sequence becomes a null entry in the resulting list.
            return bms.Select(d => d.ToDataModel()).ToList();
        }

        public static DataPharmacy ToDataModel(this BusinessPharmacy pharmacy)
        {
            if (pharmacy == null)
                return null;

            // Only Address1 is copied. The state is taken from the abbreviation field, the zip
            // code from PostalCode, and the phone number from the display-formatted phone field.
            return new DataPharmacy
            {
                NABP = pharmacy.Nabp,
                Name = pharmacy.PharmacyName,
                Address1 = pharmacy.Address1,
                City = pharmacy.City,
                State = pharmacy.StateAbbreviation,
                ZipCode = pharmacy.PostalCode,
                PhoneNumber = pharmacy.BusinessPhoneDisplay,
                Latitude = (double)pharmacy.Latitude,
                Longitude = (double)pharmacy.Longitude
            };
        }

        #endregion Convert Business Model to Data Model
    }
}
