// Stand-in for the phone's network state: the headless phone is always online, as a phone with a
// connection is (a host with only loopback would otherwise count as offline).
namespace App3.Service
{
    /// <summary>
    /// Whether the device has a network connection.
    /// </summary>
    public class Connectivity
    {
        public bool Conectado => true;
    }
}
