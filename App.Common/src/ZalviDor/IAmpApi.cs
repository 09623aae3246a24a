using System.Collections.Generic;
using System.Threading.Tasks;
using App.Common.WebApi;
using App.Common.ZalviDor.Models;

namespace App.Common.ZalviDor
{
    /// <summary>
    /// Methods of the AMP web API; AmpApiRoutes maps each one to its route.
    /// </summary>
    public interface IAmpApi : IWebApiServiceInterface
    {
        Task<CardImageResponse> GetCardImage(int contactId, string grp, string memNo);
        Task<List<ElasticSearchResponse>> ElasticSearch(int maxResults, string query);
    }
}
