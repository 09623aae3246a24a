/*
 * Turns a successful drug structure response, nested as drug, form, strength and quantity, into a
 * list of drug business models, copying SEO, generic, GPI and NDC values from the first quantity
 * entry under each strength. A first pass builds the models and keeps only the six quantities with
 * the most scripts per strength, while summing script counts per form, strength and quantity in a
 * shared cache. When more than one drug comes back, a second pass replaces each quantity's script
 * count with that cache total, so matching quantities across drugs report combined counts.
 */
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Models;
using System.Collections.Generic;
using System.Linq;

namespace App.Common.ZalviDor.Mappers
{
    public static class StructuredDataMapper
    {
        public static List<DrugDataBM> ToBusinessModel(this DrugStructureDataResponse data)
        {

            // A null or unsuccessful response yields null rather than an empty list.
            if (data == null || !data.Success)
            {
                return null;
            }

            // Keyed by form name, strength name and quantity value, without the drug name, so
            // equal keys from different drugs add together.
            var cache = new Dictionary<string, int>();

            var returnData = new List<DrugDataBM>();
            foreach (var (drug, tempDrug) in data.Value.Select(drug => (drug: drug, tempDrug: new DrugDataBM
            {
                Name = drug.Key,
                Forms = new List<DrugDataBM.FormBM>()
            })))
            {
                
                foreach (var (form, tempForm) in drug.Value.Select(form => (form: form, tempForm: new DrugDataBM.FormBM
                {
                    Name = form.Key,
                    DrugName = tempDrug.Name,
                    Strengths = new List<DrugDataBM.StrengthBM>()
                })))
                {
                    // firstData is the first quantity's data under this strength; it feeds the
                    // drug, strength and quantity models below.
                    foreach (var (strength, firstData, tempStrength) in form.Value.Select(strength => (strength: strength, firstData: strength.Value.FirstOrDefault()?.Value, tempStrength: new DrugDataBM.StrengthBM
                    {
                        Name = strength.Key,
                        DrugName = tempDrug.Name,
                        FormName = tempForm.Name,
                        Quantities = new List<DrugDataBM.QuantityBM>()
                    })))
                    {
                        // These are set for each strength in turn, so the drug keeps the values
                        // from the last strength visited.
                        tempDrug.SeoName = firstData.SEOName;
                        tempDrug.IsGeneric = firstData.IsGeneric;
                        tempStrength.GPI = firstData.GPI;
                        tempStrength.NDC = firstData.NDC;

                        tempForm.Strengths.Add(tempStrength);

                        // Keeps the six quantities with the highest NumScripts, highest first;
                        // DisplayValue shows up to three decimals, so 1.23456 becomes "1.235".
                        foreach (var (quantity, tempQuantity) in strength.Value.OrderByDescending(s=>s.Value.NumScripts)
                            .Take(6).Select(quantity => (quantity: quantity, tempQuantity: new DrugDataBM.QuantityBM
                        {
                            DisplayValue = quantity.Value.DisplayQuantity.ToString("0.###"),
                            Value = quantity.Value.Quantity,
                            DrugName = tempDrug.Name,
                            FormName = tempForm.Name,
                            ScriptCount = quantity.Value.NumScripts,
                            StrengthName = tempStrength.Name,
                            NDC = firstData.NDC,
                            GPI = firstData.GPI
                        })))
                        {
                            var scriptCount = 0;
                            var key = $"{tempForm.Name}-{tempStrength.Name}-{tempQuantity.Value}";
                            if (cache.ContainsKey(key))
                            {
                                scriptCount = cache[key];
                                // Removing and re-adding the key stores the running sum, for
                                // example 5 and then 5 + 7 = 12.
                                cache.Remove(key);
                            }
                            scriptCount += tempQuantity.ScriptCount;
                            cache.Add(key, scriptCount);

                            tempStrength.Quantities.Add(tempQuantity);
                        }
                     
                    }
                    tempDrug.Forms.Add(tempForm);
                }

                returnData.Add(tempDrug);
            }

            // With a single drug the cache totals are never applied, and the per-drug counts stay
            // as mapped.
            if (returnData.Count > 1)
            {
                foreach (var drug in returnData)
                {
                    foreach (var form in drug.Forms)
                    {
                        foreach (var strength in form.Strengths)
                        {
                            foreach (var (quantity, count) in (from s in strength.Quantities
                                                               let key = $"{form.Name}-{strength.Name}-{s.Value}"
                                                               where cache.ContainsKey(key)
                                                               select (
                                    quantity: s,
                                    count: cache[key]
                                )))
                            {
                                // For example, tablet 10mg quantity 30 with 5 scripts in one drug
                                // and 7 in another gives both entries 12.
                                quantity.ScriptCount = count;
                            }
                        }
                    }
                }
            }

            return returnData;
        }
    }

}
