using System;
using Xamarin.Forms.Maps;

namespace App3.Controls
{
    /// <summary>
    /// A map that tells the point at its centre. The platform renderer sets NativeGetMapCenterLocation
    /// to read its camera; without one, the centre is that of the region the map was moved to.
    /// </summary>
    public class ExtendedMap : Map
    {
        public Func<Position> NativeGetMapCenterLocation { get; set; }

        public Position GetMapCenterLocation()
        {
            return NativeGetMapCenterLocation != null ? NativeGetMapCenterLocation() : VisibleRegion.Center;
        }
    }
}
