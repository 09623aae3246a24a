using System.Collections.Generic;
using System.Net.Http;
using App.Common.WebApi;

namespace App.Common.ZalviDor
{
    public class ContactServiceRoutes : IWebApiRoutes
    {
        public string Url { get; set; }
        public string User { get { return null; } }
        public string Pass { get { return null; } }

        Dictionary<string, RouteInfo> IWebApiRoutes.Routes => _routes;

        /// <summary>
        /// Argument 0 of AddContact is removed from the URL and sent as the JSON body.
        /// </summary>
        readonly Dictionary<string, RouteInfo> _routes = new Dictionary<string, RouteInfo>()
        {
            {  "AddContact", new RouteInfo() { Method = HttpMethod.Post, Route = "AddContactRequest", ContentBodyParameterIndex = 0 } },
        };
    }
}
