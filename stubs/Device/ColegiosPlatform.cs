// Stand-in for the phone's part of the school-evaluation app (App3.Colegios): its storage (IConfig: the
// database folder, the SQLite platform, the photo files) and its network state (INetworkConnection).
extern alias colegios;
using System.IO;
using Plugin.Connectivity;
using SQLite.Net.Interop;
using Xamarin.Forms;

[assembly: Dependency(typeof(DeviceStub.ColegiosConfig))]
[assembly: Dependency(typeof(DeviceStub.ColegiosNetwork))]

namespace DeviceStub
{
    public class ColegiosConfig : colegios::App3.IConfig, ISQLitePlatform
    {
        /// <summary>The app's private folder; APP3_DATA names another.</summary>
        public string DirectorioDB => Directory.CreateDirectory(System.Environment.GetEnvironmentVariable("APP3_DATA") ?? Path.Combine(Path.GetTempPath(), "App3Colegios")).FullName;

        public ISQLitePlatform Plataforma => this;

        public Stream GetStreamFromPath(string path) => File.OpenRead(path);
    }

    public class ColegiosNetwork : colegios::App3.Interfaces.INetworkConnection
    {
        public bool IsConnected { get; private set; }

        public void CheckNetworkConnection() => IsConnected = CrossConnectivity.Current.IsConnected;
    }
}
