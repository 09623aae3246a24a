/*
 * Gets tiered pricing for an NDC and quantity, either near a zip code or at a single pharmacy
 * given by NABP.
 */
using App.Common.ZalviDor.BusinessModels;
using System.Threading.Tasks;

namespace App3.Interfaces
{
    public interface IPriceService
    {
        /// <summary>
        /// latitude and longitude default to null, so a zip code alone is enough.
        /// </summary>
        Task<TieredPricingResultBM> GetPricing(string ndc, decimal quantity, string zipCode, double? latitude = null, double? longitude = null);
        Task<TieredPricingResultBM> GetPharmacyPrice(string ndc, decimal quantity, string nabp);
    }
}
