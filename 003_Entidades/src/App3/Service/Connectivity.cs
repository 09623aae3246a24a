using System.Net.NetworkInformation;

namespace App3.Service
{
    /// <summary>
    /// Whether the device has a network connection.
    /// </summary>
    public class Connectivity
    {
        public bool Conectado => NetworkInterface.GetIsNetworkAvailable();
    }
}
