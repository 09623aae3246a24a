/*
 * Exposes read-only environment flags and the service endpoint URLs, with credentials where a
 * service needs them.
 */
namespace App3.Interfaces
{
    public interface IAppSettings
    {
        bool IsAlpha { get; }
        bool IsBeta { get; }
        bool IsProd { get; }
        string WalgreensUrl { get; }
        string WebApiUrl { get; }
        /// <summary>
        /// Only the web API and contact service have a user and password pair; the other URLs stand
        /// alone.
        /// </summary>
        string WebApiUser { get; }
        string WebApiPass { get; }
        string ContactServiceUrl { get; }
        string ContactServiceUser { get; }
        string ContactServicePass { get; }
        string PBMServiceUrl { get; }
        string AmpApiUrl { get; }
    }
}
