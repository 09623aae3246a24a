/*
 * A Xamarin.Forms menu page whose click handlers either push a library page onto the navigation
 * stack or show a "Coming Soon!" alert.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibMenuPage : ContentPage
    {
        public LibMenuPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before any control
            // on this page is used.
            InitializeComponent();
        }

        private async void BtnNewArrival_Clicked(object sender, EventArgs e)
        {
            // Each tap creates a fresh page wrapped in a new NavigationPage, so repeated taps
            // stack separate copies.
            await Navigation.PushAsync(new NavigationPage(new LibNewArrivalPage()));
        }

        private async void BtnSearchBook_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new NavigationPage(new LibraryBookPage()));
        }

        private async void BtnMyBooks_Clicked(object sender, EventArgs e)
        {
            // Only shows an alert and navigates nowhere.
            await DisplayAlert("Message","Coming Soon!","Ok");
        }

        private async void BtnMyFeedback_Clicked(object sender, EventArgs e)
        {
            await DisplayAlert("Message", "Coming Soon!", "Ok");
        }

    }
}
