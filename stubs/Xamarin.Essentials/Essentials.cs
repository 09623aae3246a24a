// Stand-in for Xamarin.Essentials on the headless phone (stubs/Device):
// - the app's files live in APP3_DATA/<app> (default: the user's local application data folder/App3/<app>),
//   where <app> is the package name, the name of the running Xamarin.Forms app's assembly;
// - preferences are kept in a JSON file there, one per shared name;
// - the network is the Internet unless APP3_OFFLINE is set;
// - the location is the one that APP3_LOCATION ("latitude,longitude") gives, else there is no fix;
// - what the user opens (browser, mail, dialer, maps) goes to Xamarin.Forms' Device.OpenUri, which the phone shows
//   as an "Opened:" line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException { }

    public class PermissionException : UnauthorizedAccessException { }

    public static class AppInfo
    {
        static Assembly App => Xamarin.Forms.Application.Current?.GetType().Assembly ?? Assembly.GetEntryAssembly();

        public static string PackageName => App.GetName().Name;
        public static string VersionString => App.GetName().Version.ToString(3);
        /// <summary>
        /// Xamarin.Essentials gives the platform's build number here (versionCode on Android); this
        /// stub gives the fourth part of the app assembly's version.
        /// </summary>
        public static string BuildString => App.GetName().Version.Revision.ToString(CultureInfo.InvariantCulture);
    }

    public readonly struct DevicePlatform
    {
        readonly string _name;
        public DevicePlatform(string name) => _name = name;
        public override string ToString() => _name;
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => new DevicePlatform(Xamarin.Forms.Device.RuntimePlatform);
        /// <summary>
        /// This is a fixed value, where Xamarin.Essentials reports the device's model name.
        /// </summary>
        public static string Model => "stubs/Device";
        /// <summary>
        /// This is the host's OS version, where Xamarin.Essentials gives the phone OS's version
        /// string.
        /// </summary>
        public static string VersionString => Environment.OSVersion.Version.ToString();
    }

    public static class FileSystem
    {
        public static string AppDataDirectory
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("APP3_DATA");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "App3");
                return Directory.CreateDirectory(Path.Combine(root, AppInfo.PackageName)).FullName;
            }
        }
    }

    public static class Preferences
    {
        static readonly object Lock = new object();

        static string FileOf(string sharedName) => Path.Combine(FileSystem.AppDataDirectory, (sharedName ?? "preferences") + ".json");

        static JObject Load(string sharedName) => File.Exists(FileOf(sharedName)) ? JObject.Parse(File.ReadAllText(FileOf(sharedName))) : new JObject();

        static T Read<T>(string key, T defaultValue, string sharedName)
        {
            lock (Lock)
                return Load(sharedName).TryGetValue(key, out var value) ? value.ToObject<T>() : defaultValue;
        }

        static void Write(string key, JToken value, string sharedName)
        {
            lock (Lock)
            {
                var all = Load(sharedName);
                all[key] = value;
                File.WriteAllText(FileOf(sharedName), all.ToString(Formatting.Indented));
            }
        }

        public static bool Get(string key, bool defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);
        public static long Get(string key, long defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);
        public static string Get(string key, string defaultValue, string sharedName = null) => Read(key, defaultValue, sharedName);
        public static void Set(string key, bool value, string sharedName = null) => Write(key, value, sharedName);
        public static void Set(string key, long value, string sharedName = null) => Write(key, value, sharedName);
        public static void Set(string key, string value, string sharedName = null) => Write(key, value, sharedName);

        public static void Clear(string sharedName = null)
        {
            lock (Lock)
                File.Delete(FileOf(sharedName));
        }
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public enum GeolocationAccuracy { Default, Lowest, Low, Medium, High, Best }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy) => DesiredAccuracy = accuracy;
        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public static class Geolocation
    {
        /// <summary>
        /// The request's accuracy is ignored and no permission is checked, so PermissionException
        /// is never thrown here. Xamarin.Essentials, by contrast, asks for location permission and
        /// a fix of that accuracy.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            var parts = (Environment.GetEnvironmentVariable("APP3_LOCATION") ?? "").Split(',');
            return Task.FromResult(parts.Length == 2
                ? new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture))
                : null);
        }
    }

    public enum NavigationMode { None, Default, Bicycling, Driving, Transit, Walking }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            string.IsNullOrEmpty(Environment.GetEnvironmentVariable("APP3_OFFLINE")) ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public static class Map
    {
        public static Task OpenAsync(double latitude, double longitude, MapLaunchOptions options) => OpenAsync(new Location(latitude, longitude), options);

        public static Task OpenAsync(Location location, MapLaunchOptions options) => Open(string.Format(CultureInfo.InvariantCulture,
            "geo:{0},{1}?q={0},{1}{2}&mode={3}", location.Latitude, location.Longitude, options?.Name == null ? "" : "(" + Uri.EscapeDataString(options.Name) + ")",
            (options?.NavigationMode ?? NavigationMode.None).ToString().ToLowerInvariant()));

        internal static Task Open(string uri)
        {
            Xamarin.Forms.Device.OpenUri(new Uri(uri));
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode { SystemPreferred, External }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred) => OpenAsync(new Uri(uri), launchMode);
        /// <summary>
        /// The launch mode is ignored; in Xamarin.Essentials it chooses between an in-app browser
        /// and an external one.
        /// </summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode = BrowserLaunchMode.SystemPreferred) => Map.Open(uri.AbsoluteUri);
    }

    public class EmailMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message) => Map.Open("mailto:" + string.Join(",", message.To ?? new List<string>())
            + "?subject=" + Uri.EscapeDataString(message.Subject ?? "") + "&body=" + Uri.EscapeDataString(message.Body ?? ""));
    }

    public static class PhoneDialer
    {
        /// <summary>
        /// The number goes unchecked, unlike Xamarin.Essentials, which throws ArgumentNullException
        /// for a null or blank one.
        /// </summary>
        public static void Open(string number) => Map.Open("tel:" + number);
    }
}
