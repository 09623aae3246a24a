/*
 * Resolves INetworkConnection through DependencyService, asks it to recheck the network, then
 * returns its IsConnected value.
 */
using App3.Interfaces;
using Xamarin.Forms;
namespace App3.Services
{
    public class NetService
    {
        public bool IsConnected() {

            INetworkConnection networkConnection = DependencyService.Get<INetworkConnection>();
            networkConnection.CheckNetworkConnection();
            return networkConnection.IsConnected;
        }
    }
}
