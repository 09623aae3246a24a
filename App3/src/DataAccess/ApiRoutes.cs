/*
 * Holds what a web API caller needs to reach the service: the base Url and the User and Pass
 * credentials read from IAppSettings, plus a table that maps each method name to a verb and a
 * relative route. All values are set once in the constructor, and the private setters stop them
 * from being reassigned from outside. Most POST entries set a ContentBodyParameterIndex. Every GET
 * entry, and the ForgotPassword POST, carries its inputs only in brace placeholders inside the
 * route.
 */
using App.Common.WebApi;
using App3.Interfaces;
using System.Collections.Generic;
using System.Net.Http;

namespace App3.DataAccess
{
    /// <summary>
    /// Maps API method names to HTTP verbs and relative routes under Url. User and Pass come from
    /// settings.
    /// </summary>
    public class ApiRoutes : IWebApiRoutes
    {
        /// <summary>
        /// Copied once, so a later change to settings.WebApiUrl is not seen by this object.
        /// </summary>
        public string Url { get; private set; }
        public string User { get; private set; }
        public string Pass { get; private set; }
        /// <summary>
        /// Built with the default comparer, so lookups are case-sensitive and "login" does not find
        /// "Login". SaveDrugSearch is the only entry with ContentBodyParameterIndex 1, and it also
        /// has an {accountId} placeholder in its route.
        /// </summary>
        public Dictionary<string, RouteInfo> Routes { get; private set; }

        /// <summary>
        /// settings must not be null, because reading WebApiUrl from a null reference throws
        /// NullReferenceException before any route is built.
        /// </summary>
        public ApiRoutes(IAppSettings settings)
        {
            Url = settings.WebApiUrl;
            // User and Pass are kept as plain strings for the life of this object.
            User = settings.WebApiUser;
            Pass = settings.WebApiPass;

            // Dictionary keys must match the names the caller looks up. A duplicate key throws
            // when the table is built.
            Routes = new Dictionary<string, RouteInfo>()
            {
                // external service
                { "Token", new RouteInfo { Method = HttpMethod.Post, Route = "token", ContentBodyParameterIndex = 0 } },

                // secure drug
                { "GetDrugNames", new RouteInfo { Method = HttpMethod.Get, Route = "secure/drug/drugnames?{name}" } },
                { "GetDrugStrengths", new RouteInfo { Method = HttpMethod.Get, Route = "secure/drug/strengths?{name}" } },
                { "TopSearches", new RouteInfo { Method = HttpMethod.Get, Route = "secure/drug/topsearches" } },
                { "Coupons", new RouteInfo { Method = HttpMethod.Get, Route = "secure/coupon/list?{drug}" } },

                // secure pharmacy
                { "GetClosestPharmacies", new RouteInfo { Method = HttpMethod.Post, Route = "secure/pharmacy/closest", ContentBodyParameterIndex = 0 } },
                { "Pricing", new RouteInfo { Method = HttpMethod.Post, Route = "secure/drug/pricing", ContentBodyParameterIndex = 0 } },

                // secure user
                { "Login", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/user/v3/login", ContentBodyParameterIndex = 0 } },
                { "ForgotPassword", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/user/forgotpassword?{userName}" } },
                { "CreateAccount", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/user/v3/create", ContentBodyParameterIndex = 0 } },
                { "SaveAccount", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/user/v3/save", ContentBodyParameterIndex = 0 } },
                { "SyncAccount", new RouteInfo { Method = HttpMethod.Get, Route = "secure/app/user/v3/account?{id}{user}" } },
                { "SaveDrugSearch", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/user/v3/save/search?{accountId}", ContentBodyParameterIndex = 1 } },

                // secure device
                { "RegisterDevice", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/device/register", ContentBodyParameterIndex = 0 } },
                { "UnRegisterDevice", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/device/unregister", ContentBodyParameterIndex = 0 } },

                // secure web
                { "GetFAQs", new RouteInfo { Method = HttpMethod.Get, Route = "secure/web/faqs?{onlyEnabled}" } },
                { "Feedback", new RouteInfo { Method = HttpMethod.Post, Route = "secure/app/feedback", ContentBodyParameterIndex = 0 } },
                { "GetPartnerCodes", new RouteInfo { Method = HttpMethod.Get, Route = "secure/web/partnerurls" } },
            };
        }
    }
}
