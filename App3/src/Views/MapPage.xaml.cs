/*
 * Reads latitude and longitude from two entries and, when both parse, opens the device map app at
 * that point with driving directions.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapPage : ContentPage
    {
        public MapPage()
        {
            InitializeComponent();
        }

        async void ButtonOpenCords_Clicked(object sender, EventArgs e)
        {
            // Parsing uses the current culture, and empty or non-numeric text ends the click
            // silently.
            if (!double.TryParse(EntryLatitude.Text, out var lat))
                return;
            if (!double.TryParse(EntryLongitude.Text, out var lon))
                return;

            await Map.OpenAsync(lat, lon, new MapLaunchOptions
            {
                Name = EntryName.Text,
                NavigationMode = NavigationMode.Driving
            });
        }
    }
}
