using System.Threading.Tasks;
using App3.SharedClasses;
using System.Collections.Generic;
using App3.DataAccess.ServiceModels;

namespace App3.Interfaces
{
    /// <summary>
    /// Price lookups for one specific pharmacy, or for an area.
    /// </summary>
    public interface IPricingHelper
    {
        Task<PricingResponseBM.DrugPricingBM> GetSpecificPrice(PriceRequest request);
        /// <summary>
        /// Also reports, as two flags, whether two chains appear in the area results.
        /// </summary>
        Task<(PricingResponseBM.DrugPricingBM firstPrice, List<PharmacyBM> pharmacies, bool WalmartAvailable, bool HEBAvailable)> GetPrice(PriceRequest request);
    }
}
