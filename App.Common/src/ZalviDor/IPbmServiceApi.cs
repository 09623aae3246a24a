using System.Threading.Tasks;
using App.Common.WebApi;
using App.Common.ZalviDor.Models;

namespace App.Common.ZalviDor
{
    /// <summary>
    /// Methods of the PBM service; PbmServiceRoutes maps each one to its route.
    /// </summary>
    public interface IPbmServiceApi : IWebApiServiceInterface
    {
        Task<TieredPricingResponse> TieredPricing(TieredPricingRequest request);
        Task<DrugInfoResponse> DrugData(DrugInfoRequest request);
        Task<DrugStructureDataResponse> DrugStructuredData(DrugStructureDataRequest request);
        Task<SearchPharmacyResponse> SearchPharmacies(SearchPharmacyRequest request);
    }
}
