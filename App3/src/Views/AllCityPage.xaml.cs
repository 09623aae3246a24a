/*
 * Downloads a JSON array of cities over HTTP when the page is created and shows it in the page's
 * list view.
 */
using App.Common;
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using App3.Models;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllCityPage : ContentPage
    {
        string uri = ServerUrl.Map("http://cityservice.example/api/Cities");

        public AllCityPage()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns at once and the list fills in later.
            DownloadCitiesAsync();
        }

       async Task DownloadCitiesAsync()
        {
            HttpClient client = new HttpClient();
            var response = await client.GetStringAsync(uri);
            // The response body must be a JSON array whose items map onto City.
            List<City> cities = JsonConvert.DeserializeObject<List<City>>(response);

            CitiesListView.ItemsSource = cities;
        }
    }
}
