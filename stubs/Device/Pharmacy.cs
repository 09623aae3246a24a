// Stand-in for the pharmacy app's platform head: what the phone registers for the app's platform services (permissions,
// a wallet that keeps the card's pass, region monitoring).
extern alias pharmacy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism;
using Prism.Ioc;
using pharmacy::App3.Interfaces;
using Xamarin.Forms;

namespace DeviceStub
{
    public class PharmacyPlatform : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<IPermissions, Permissions>();
            containerRegistry.RegisterSingleton<IPassKitSupport, Wallet>();
            containerRegistry.RegisterSingleton<ICustomGeofence, Regions>();
            Application.Current.DescendantAdded += PostableWebViewRenderer.Attach;
        }

        /// <summary>The user grants what the app asks; the settings screen is opened as a URI.</summary>
        class Permissions : IPermissions
        {
            public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) => Task.FromResult(false);
            public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(PermissionStatus.Granted);
            public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions) =>
                Task.FromResult(permissions.ToDictionary(p => p, p => PermissionStatus.Granted));
            public bool OpenAppSettings()
            {
                Device.OpenUri(new Uri("app-settings:"));
                return true;
            }
        }

        /// <summary>The phone's wallet: adding the card's pass records it; opening the wallet opens its app.</summary>
        public class Wallet : IPassKitSupport
        {
            bool _hasPass;
            public bool IsSupported => true;
            public bool HasCardPass() => _hasPass;
            public void ShowCardPass() => _hasPass = true;
            public void OpenCardPass() => Device.OpenUri(new Uri("shoebox://"));
        }

        /// <summary>The regions the phone monitors, by id; Arrive reports the ones a position is inside.</summary>
        public class Regions : ICustomGeofence
        {
            public readonly Dictionary<string, (double Lat, double Lon, double Meters)> Monitored = new Dictionary<string, (double, double, double)>();
            public bool IsEnabled => true;
            public void StartMonitoring(double lat, double lon, double meters, string id) => Monitored[id] = (lat, lon, meters);
            public void StopMonitoring(string id) => Monitored.Remove(id);
            public void StopAllMonitoring() => Monitored.Clear();

            /// <summary>The ids of the regions that the phone enters at this position (metres on a local flat map).</summary>
            public List<string> Arrive(double lat, double lon) => Monitored.Where(r =>
                Math.Sqrt(Math.Pow((lat - r.Value.Lat) * 111320, 2) + Math.Pow((lon - r.Value.Lon) * 111320 * Math.Cos(lat * Math.PI / 180), 2)) <= r.Value.Meters)
                .Select(r => r.Key).ToList();
        }
    }
}
