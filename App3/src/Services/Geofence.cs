/*
 * Tracks pharmacy geofences. Each pharmacy is recorded as a repository row keyed by its NABP, and
 * monitoring is started or stopped through the platform geofence service. IsMonitoring reads only
 * the repository, so it depends on the row being added and deleted together with the monitor. The
 * user's enabled choice is kept separately in Preferences.
 */
using System.Linq;
using App.Common.EFCore;
using App3.DataAccess.LocalDB.EntityModels;
using App3.Interfaces;
using App3.Resources;
using Xamarin.Essentials;

namespace App3.Services
{
    public class Geofence : IGeofence
    {
        private readonly IRepository<GeofenceDetail, int> _geofenceRepo;
        private readonly ICustomGeofence _customGeofence;

        public bool IsEnabled => _customGeofence.IsEnabled;

        public Geofence(IRepository<GeofenceDetail, int> geofenceRepo, ICustomGeofence customGeofence)
        {
            _geofenceRepo = geofenceRepo;
            _customGeofence = customGeofence;
        }

        public void SetEnabledStatus(bool isEnabled)
        {
            // The flag lives in the "FW.Geofence" preferences store. HasBeenEnabled reads from the
            // same store and key, and it returns false until a value has been set here.
            Preferences.Set(PreferenceKeys.EnabledGeofence, isEnabled, "FW.Geofence");
        }

        public bool HasBeenEnabled()
        {
            var enabled = Preferences.Get(PreferenceKeys.EnabledGeofence, false, "FW.Geofence");
            return enabled;
        }

        public bool IsMonitoring(string nabp)
        {
            // The match is an exact string match between each row's Identifier and the NABP.
            bool isMonitoring = _geofenceRepo.List(g => g.Identifier.Equals(nabp)).Any();

            return isMonitoring;
        }

        public void StartGeofence(PharmacyData pharmacy)
        {
            GeofenceDetail gd = new GeofenceDetail
            {
                Identifier = pharmacy.NABP,
                Latitude = pharmacy.Latitude,
                Longitude = pharmacy.Longitude,
                DistanceInMeters = 50
            };

            // The row is added without checking for an existing one for this NABP. The stored
            // distance is 50, while the monitor is started with a radius of 100.
            _geofenceRepo.Add(gd);

            _customGeofence.StartMonitoring(pharmacy.Latitude, pharmacy.Longitude, 100, pharmacy.NABP);
        }

        /// <summary>
        /// Removes the pharmacy's rows and stops the monitor, so IsMonitoring returns false
        /// afterwards.
        /// </summary>
        public void StopGeofence(PharmacyData pharmacy)
        {
            _geofenceRepo.Delete(g => g.Identifier.Equals(pharmacy.NABP));
            _customGeofence.StopMonitoring(pharmacy.NABP);
        }

        public void TurnOff()
        {
            // TurnOff clears every row, sets the saved flag to false, and stops all monitors, so
            // afterwards both IsMonitoring and HasBeenEnabled return false.
            _geofenceRepo.DeleteAll();

            SetEnabledStatus(false);

            _customGeofence.StopAllMonitoring();
        }
    }
}
