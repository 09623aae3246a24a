using System.Collections.Generic;
using System.Net.Http;
using App.Common.WebApi;

namespace App.Common.ZalviDor
{
    public class PbmServiceRoutes : IWebApiRoutes
    {
        public string Url { get; set; }
        public string User { get { return null; } }
        public string Pass { get { return null; } }

        Dictionary<string, RouteInfo> IWebApiRoutes.Routes => _routes;

        /// <summary>
        /// Every route is a POST whose first argument is the JSON body; with no other arguments,
        /// the URL is the route name alone.
        /// </summary>
        readonly Dictionary<string, RouteInfo> _routes = new Dictionary<string, RouteInfo>()
        {
            {  "TieredPricing", new RouteInfo() { Method = HttpMethod.Post, Route = "GetTieredPricing", ContentBodyParameterIndex = 0 } },
            {  "DrugData", new RouteInfo() { Method = HttpMethod.Post, Route = "GetDrugInformationV2", ContentBodyParameterIndex = 0 } },
            {  "DrugStructuredData", new RouteInfo() { Method = HttpMethod.Post, Route = "GetDrugStructureDataV2", ContentBodyParameterIndex = 0 } },
            {  "SearchPharmacies", new RouteInfo() { Method = HttpMethod.Post, Route = "SearchPharmacies", ContentBodyParameterIndex = 0 } },
        };
    }
}
