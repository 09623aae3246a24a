/*
 * Maps drug records from the service model into the local database entity model. The list mapper
 * runs the single-item mapper on each element, and both return null for null input.
 */
using System.Collections.Generic;
using System.Linq;
using App3.DataAccess.LocalDB.EntityModels;
using BusinessDrug = App3.DataAccess.ServiceModels.DrugBM;

namespace App3.Helpers
{
    public static class DrugModelMappers
    {
        #region Convert Business Model to Data Model

        public static List<DrugData> ToDataModels(this IEnumerable<BusinessDrug> bms)
        {
            if (bms == null)
                return null;

            // A null element inside the sequence becomes a null entry in the list, because
            // ToDataModel returns null for it.
            return bms.Select(d => d.ToDataModel()).ToList();
        }

        public static DrugData ToDataModel(this BusinessDrug drug)
        {
            if (drug == null)
                return null;

            return new DrugData
            {
                Name = drug.DrugName,
                BrandName = drug.BrandName,
                GenericName = drug.GenericName,
                SeoName = drug.SeoName,
                GPI = drug.GPI,
                NDC = drug.NDC,
                DoseForm = drug.DosageForm,
                Strength = drug.Strength + " " + drug.StrengthUOM
            };
        }

        #endregion Convert Business Model to Data Model
    }
}
