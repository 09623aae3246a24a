// Stand-in for Xam.Plugin.Geolocator: the phone's GPS. The environment variable APP3_LOCATION holds the
// position as "latitude,longitude"; without it geolocation is off.
using System;
using System.Globalization;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTimeOffset Timestamp { get; set; }
        public double Heading { get; set; }
        public double Accuracy { get; set; }
    }

    public interface IGeolocator
    {
        bool IsGeolocationEnabled { get; }
        double DesiredAccuracy { get; set; }
        Task<Position> GetPositionAsync(int timeoutMilliseconds);
        Task<Position> GetPositionAsync(TimeSpan? timeout);
    }
}

namespace Plugin.Geolocator
{
    public class CrossGeolocator : IGeolocator
    {
        public static IGeolocator Current { get; } = new CrossGeolocator();

        static string Setting => Environment.GetEnvironmentVariable("APP3_LOCATION");

        public bool IsGeolocationEnabled => !string.IsNullOrEmpty(Setting);

        public double DesiredAccuracy { get; set; }

        /// <summary>
        /// The timeout is ignored here, as is DesiredAccuracy, unlike the plugin, which waits at
        /// most this long for a fix at that accuracy.
        /// </summary>
        public Task<Position> GetPositionAsync(TimeSpan? timeout) => GetPositionAsync(0);

        /// <summary>The fix is taken now, standing still (heading 0) and exact (accuracy 0 m).</summary>
        public Task<Position> GetPositionAsync(int timeoutMilliseconds)
        {
            if (!IsGeolocationEnabled)
                throw new InvalidOperationException("Geolocation is off");
            var parts = Setting.Split(',');
            return Task.FromResult(new Position
            {
                Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture),
                Timestamp = DateTimeOffset.Now
            });
        }
    }
}
