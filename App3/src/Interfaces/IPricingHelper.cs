/*
 * Prices a PriceRequest. GetSpecificPrice returns only drug pricing, while GetPrice also returns
 * pharmacies and flags for no results and failed pricing.
 */
using System.Threading.Tasks;
using App3.SharedClasses;
using System.Collections.Generic;
using App3.DataAccess.ServiceModels;

namespace App3.Interfaces
{
    public interface IPricingHelper
    {
        Task<PricingResponseBM.DrugPricingBM> GetSpecificPrice(PriceRequest request);
        Task<(PricingResponseBM.DrugPricingBM Price, List<PharmacyBM> Pharmacies, bool NoResults, bool pricingFailed)> GetPrice(PriceRequest request);
    }
}
