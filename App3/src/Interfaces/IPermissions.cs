/*
 * Defines platform-neutral permission checks and requests, where each Permission is reported with
 * a PermissionStatus and several can be requested in one call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App3.Interfaces
{
    public enum PermissionStatus
    {
        /// <summary>
        /// Denied is zero, so an unset PermissionStatus reads as Denied, not Unknown.
        /// </summary>
        Denied = 0,
        Disabled = 1,
        Granted = 2,
        Restricted = 3,
        Unknown = 4
    }

    /// <summary>
    /// Values after Unknown count up from 1 in order, so Camera is 1 and LocationWhenInUse is 6.
    /// </summary>
    public enum Permission
    {
        Unknown = 0,
        Camera,
        Location,
        Storage,
        NotificationsLocal,
        LocationAlways,
        LocationWhenInUse
    }

    public interface IPermissions
    {
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
        Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission);
        /// <summary>
        /// Accepts any number of permissions and returns their statuses in a dictionary keyed by
        /// permission.
        /// </summary>
        Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions);
        bool OpenAppSettings();
    }
}
