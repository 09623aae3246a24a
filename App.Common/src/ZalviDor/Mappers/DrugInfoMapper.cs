/*
 * Extension method turning a DrugInfoResponse into a DrugInfoBM, or null when the response, its
 * Value or its Drug is missing.
 */
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Models;

namespace App.Common.ZalviDor.Mappers
{
    public static class DrugInfoMapper
    {
        public static DrugInfoBM ToBusinessModel(this DrugInfoResponse data)
        {
            if (data?.Value?.Drug == null)
            {
                return null;
            }

            var drug = data.Value.Drug;

            // Form becomes DoseForm, and the Dosage string, not the decimal Strength, becomes
            // Strength.
            return new DrugInfoBM
            {
                Name = drug.Name,
                NDC = drug.NDC,
                GPI = drug.GPI,
                SeoName = drug.SEOName,
                DoseForm = drug.Form,
                Strength = drug.Dosage
            };
        }
    }
}
