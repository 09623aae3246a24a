// Stand-in for the pharmacy app's platform head: what the phone registers for the app's platform services.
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
            containerRegistry.RegisterSingleton<IPassKitSupport, NoPassKit>();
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

        /// <summary>The phone is an Android phone: it has no PassKit wallet.</summary>
        class NoPassKit : IPassKitSupport
        {
            public bool IsSupported => false;
            public bool HasCardPass() => false;
            public void ShowCardPass() { }
            public void OpenCardPass() { }
        }

        /// <summary>The regions the phone monitors, by id.</summary>
        class Regions : ICustomGeofence
        {
            readonly Dictionary<string, (double Lat, double Lon, double Meters)> _regions = new Dictionary<string, (double, double, double)>();
            public bool IsEnabled => true;
            public void StartMonitoring(double lat, double lon, double meters, string id) => _regions[id] = (lat, lon, meters);
            public void StopMonitoring(string id) => _regions.Remove(id);
            public void StopAllMonitoring() => _regions.Clear();
        }
    }
}
