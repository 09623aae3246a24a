/*
 * Page whose XAML bindings resolve against the MainViewModel from GetInstance, which is set as
 * binding context after the layout loads.
 */
using App3.ViewModels;
using Plugin.Geolocator;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class LocationFieldsPage : ContentPage
    {
        private MainViewModel mainViewModel;

        public LocationFieldsPage()
        {
            InitializeComponent();
            this.mainViewModel = MainViewModel.GetInstance();
            this.BindingContext = this.mainViewModel;
        }
    }
}
