using System.Collections.Generic;

namespace App.Common.WebApi
{
    /// <summary>
    /// Base URL, credentials and the route of each method of an API interface.
    /// </summary>
    public interface IWebApiRoutes
    {
        string Url { get; }
        string User { get; }
        string Pass { get; }
        Dictionary<string, RouteInfo> Routes { get; }
    }

    /// <summary>
    /// Marks an interface whose methods are called through a web API caller.
    /// </summary>
    public interface IWebApiServiceInterface
    {
    }
}
