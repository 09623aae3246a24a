using System;
using System.Threading.Tasks;
using App3.Interfaces;
using Xamarin.Essentials;

namespace App3.Services
{
    public class Location : ILocation
    {
        private readonly ISession _session;

        public Location(ISession session)
        {
            _session = session;
        }

        /// <summary>
        /// Every failure is swallowed and reported as (0, 0), so callers cannot tell the point 0,0
        /// from "no location".
        /// </summary>
        public async Task<(double Latitude, double Longitude)> GetLocation()
        {
            try
            {
                // Medium accuracy is chosen to trade precision for a faster fix.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium);
                var location = await Geolocation.GetLocationAsync(request);

                if (location != null)
                    return (location.Latitude, location.Longitude);
            }
            catch (FeatureNotSupportedException)
            {
                // Handle not supported on device exception
            }
            catch (PermissionException)
            {
                // Handle permission exception
            }
            catch (Exception)
            {
                // Unable to get location
            }

            return (0, 0);
        }

        /// <summary>
        ///     This method looks to the session for our location. If no location has been saved, this will search
        ///     for the current location, and save it to our session.
        /// </summary>
        public async Task<(double Latitude, double Longitude)> GetSessionLocation()
        {
            var location = _session.Get<(double latitude, double longitude)>(Resources.SessionKeys.CurrentLocation);
            // (0, 0) means nothing is saved yet, which is also the default for an unsaved tuple.
            if (location.latitude == 0 && location.longitude == 0)
            {
                location = await GetLocation();

                // A failed lookup saves (0, 0), so the next call tries the device again.
                _session.Save(Resources.SessionKeys.CurrentLocation, location);
            }

            return location;
        }
    }
}
