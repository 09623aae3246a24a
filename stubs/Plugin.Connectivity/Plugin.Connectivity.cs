// Stand-in for Xam.Plugin.Connectivity: the phone's network state. It is online unless the environment
// variable APP3_OFFLINE is set.
using System;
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
    public class CrossConnectivity : IConnectivity
    {
        public static IConnectivity Current { get; } = new CrossConnectivity();

        public bool IsConnected => string.IsNullOrEmpty(Environment.GetEnvironmentVariable("APP3_OFFLINE"));
    }
}
