// Stand-in for Xam.Plugin.Connectivity: the headless phone is online, as the Xamarin.Essentials stand-in says too.
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new Online();

        sealed class Online : IConnectivity
        {
            public bool IsConnected => true;
        }
    }
}
