using System.Collections.Generic;
using System.Net.Http;
using App.Common.WebApi;

namespace App.Common.ZalviDor
{
    /// <summary>
    /// No User or Pass, so these routes are meant for the unauthenticated WebCaller.
    /// </summary>
    public class AmpApiRoutes : IWebApiRoutes
    {
        public string Url { get; set; }
        public string User { get { return null; } }
        public string Pass { get { return null; } }

        /// <summary>
        /// A new dictionary is built on every access, and GetUrl and CreateRequest each read it
        /// again.
        /// </summary>
        public Dictionary<string, RouteInfo> Routes => new Dictionary<string, RouteInfo>()
        {
            {  "GetCardImage", new RouteInfo() { Method = HttpMethod.Get, Route = "contact/card-image/{0}?{grp}{memNo}" } },
            {  "ElasticSearch", new RouteInfo() { Method = HttpMethod.Get, Route = "elasticsearch/queryOrdered?queryData.indexes=prescriptions&{queryData.maxResults}{queryData.query}" } },
        };
    }
}
