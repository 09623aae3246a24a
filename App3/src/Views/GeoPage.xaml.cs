/*
 * Reads the device position once, when the location click handler runs, through the shared
 * geolocator, and fills five labels with its coordinates, timestamp, heading and accuracy; any
 * failure is shown as an alert instead.
 */
using Plugin.Geolocator;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeoPage : ContentPage
    {
        public GeoPage()
        {
            InitializeComponent();
        }

        async void BtnLocation_Clicked(object sender, EventArgs args)
        {
           var locator = CrossGeolocator.Current;
           // Set before the request so that this position lookup uses it.
           locator.DesiredAccuracy = 50;

           try
           {
           var position = await locator.GetPositionAsync(null);

           LabelLatitude.Text = position.Latitude.ToString();
           LabelLongitude.Text = position.Longitude.ToString();
           LabelOne.Text = position.Timestamp.ToString();
           LabelTwo.Text = position.Heading.ToString();
           LabelThree.Text = position.Accuracy.ToString();
           }
           catch (Exception ex)
           {
               // Shows the exception's message, so the labels keep their previous text.
               await DisplayAlert("Location", ex.Message, "OK");
           }
        }
    }
}
