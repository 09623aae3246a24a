/*
 * Geofencing per pharmacy: setting and querying the enabled state, starting and stopping for a
 * PharmacyData, checking monitoring by NABP, and turning it off.
 */
using App3.DataAccess.LocalDB.EntityModels;

namespace App3.Interfaces
{
    public interface IGeofence
    {
        bool IsEnabled { get; }
        void SetEnabledStatus(bool isEnabled);
        bool HasBeenEnabled();
        bool IsMonitoring(string nabp);
        void StartGeofence(PharmacyData pharmacy);
        void StopGeofence(PharmacyData pharmacy);
        void TurnOff();
    }
}
