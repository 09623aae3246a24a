/*
 * Lets the user choose a point by panning the map: it opens on a fixed point, recentres on the
 * phone's position when geolocation is enabled, and on select writes the map's centre into the
 * shared view model's CurrentLocation, latitude as CoordenadaX and longitude as CoordenadaY.
 */
using System;
using App3.ViewModels;
using Plugin.Geolocator;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace App3.Pages
{
    /// <summary>
    /// The report's location: the point under the centre of the map, which starts at the phone's
    /// position when geolocation is on.
    /// </summary>
    public partial class GeolocationMapPage : ContentPage
    {
        public GeolocationMapPage()
        {
            InitializeComponent();
            Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(6.2270602, -75.6095476), Distance.FromMiles(0.5)));
            Locator();
        }

        /// <summary>
        /// The constructor does not await this, so the fixed region stays on screen until a
        /// position arrives; the radius then narrows from 0.5 to 0.1 miles.
        /// </summary>
        async void Locator()
        {
            if (CrossGeolocator.Current.IsGeolocationEnabled)
            {
                var position = await CrossGeolocator.Current.GetPositionAsync(10000);
                Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(position.Latitude, position.Longitude), Distance.FromMiles(0.1)));
            }
        }

        void SelectPointClicked(object sender, EventArgs e)
        {
            Position center = Map.GetMapCenterLocation();
            MainViewModel.GetInstance().CurrentLocation.CoordenadaX = center.Latitude;
            MainViewModel.GetInstance().CurrentLocation.CoordenadaY = center.Longitude;
        }
    }
}
