using System;
using App3.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace App3.Pages
{
    /// <summary>
    /// The report's location: the point under the centre of the map.
    /// </summary>
    public partial class GeolocationMapPage : ContentPage
    {
        public GeolocationMapPage()
        {
            InitializeComponent();
            Map.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(6.2270602, -75.6095476), Distance.FromMiles(0.5)));
        }

        void SelectPointClicked(object sender, EventArgs e)
        {
            Position center = Map.GetMapCenterLocation();
            MainViewModel.GetInstance().CurrentLocation.CoordenadaX = center.Latitude;
            MainViewModel.GetInstance().CurrentLocation.CoordenadaY = center.Longitude;
        }
    }
}
