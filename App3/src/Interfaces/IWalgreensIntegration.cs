/*
 * Walgreens integration: generates a token asynchronously, exposes a device string and a landing
 * response, and builds refill or transfer post data and navigation URLs.
 */
using App3.Helpers;
using System.Threading.Tasks;

namespace App3.Interfaces
{
    public interface IWalgreensIntegration
    {
        string DeviceString { get; }
        LandingResponse Landing { get; }

        Task GenerateToken();
        string GetRefillPostData(string rxNumber);
        string GetTransferPostData(TransferRequest req);
        string GetNavigationUrlFromWalgreensUrl(string url);
    }
}
