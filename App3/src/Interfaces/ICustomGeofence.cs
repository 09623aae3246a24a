/*
 * Geofence monitoring by latitude, longitude and radius in meters, keyed by a string id, stoppable
 * per id or all at once.
 */
namespace App3.Interfaces
{
    public interface ICustomGeofence
    {
        bool IsEnabled { get; }
        void StartMonitoring(double lat, double lon, double meters, string id);
        void StopMonitoring(string id);
        void StopAllMonitoring();
    }
}
