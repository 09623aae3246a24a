/*
 * Turns a PBM tiered pricing response into a TieredPricingResultBM through an extension method.
 * Each pharmacy pricing is flattened into name, address fields, distance and a list of partner
 * prices. Null-conditional reads throughout mean that a reply with missing parts gives null fields
 * instead of throwing.
 */
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Models;
using System.Linq;

namespace App.Common.ZalviDor.Mappers
{
    public static class TieredPricingMapper
    {
        /// <summary>
        /// Returns null for a missing reply; a reply without success carries its error details.
        /// </summary>
        public static TieredPricingResultBM ToBusinessModel(this TieredPricingResponse data)
        {
            if (data == null)
            {
                return null;
            }

            // On failure ErrorDetails takes the reply's ErrorDetails, then Errors, then an empty
            // array, so a null check alone tells success from failure. A pharmacy without Prices
            // gets an empty PriceDetails list, and a missing Distance becomes 0.
            return new TieredPricingResultBM
            {
                ErrorDetails = data.Success ? null : data.ErrorDetails ?? data.Errors ?? new string[0],
                Pharmacies = data.Value?.PharmacyPricings?.Select(p => new TieredPricingResultBM.PharmacyBM
                {
                    Name = p.Pharmacy?.Name,
                    AddressLine1 = p.Pharmacy?.Address?.Address1,
                    AddressLine2 = p.Pharmacy?.Address?.Address2,
                    City = p.Pharmacy?.Address?.City,
                    State = p.Pharmacy?.Address?.State,
                    ZIP = p.Pharmacy?.Address?.PostalCode,
                    Distance = p.Pharmacy?.Distance ?? 0,
                    PriceDetails = (p.Prices ?? new TieredPricingResponse.Pricing[0]).Select(price => new TieredPricingResultBM.PriceDetailBM
                    {
                        PartnerUsername = price.PartnerUser,
                        Price = price.Price
                    }).ToList()
                }).ToList()
            };
        }
    }
}
