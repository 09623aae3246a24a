namespace App3.Interfaces
{
    /// <summary>
    /// The platform's network state, registered with DependencyService by the host.
    /// </summary>
    public interface INetworkConnection
    {
        bool IsConnected { get; }

        void CheckNetworkConnection();
    }
}
