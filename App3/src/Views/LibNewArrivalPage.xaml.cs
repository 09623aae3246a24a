/*
 * Shows newly arrived library books. The constructor binds a view model and starts a download that
 * sends the stored access token as a Bearer header and replaces the view model's list with the
 * JSON result. Tapping a row opens a review page for that book. A missing connection or any
 * failure during the download is reported to the user in an alert instead of being thrown.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using App3.Helpers;
using App3.Models;
using App3.Services;
using App3.ViewModels;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using System.Threading.Tasks;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibNewArrivalPage : ContentPage
    {
        ApiServices _apiServices = new ApiServices();
        private string uri = ServerUrl.Map("https://libraryapi.example/");
        public LibNewArrivalPage()
        {
            InitializeComponent();
            BindingContext = new LibNewArrivalViewModel();
            // The view model must be set before this call, because the download casts
            // BindingContext to it. The task is not awaited, so the page can appear before the
            // list is filled.
            DownloadDataAsync();
        }

        async void OnItemTapped(object sender, EventArgs e)
        {
            var listView = (ListView)sender;
            // The tapped book is read from the list's current selection, not from the event
            // arguments.
            LibNewArrival item = (LibNewArrival)listView.SelectedItem;
            var reviewPage = new LibBookReviewPage(new LibBookReviewViewModel(item));
            await Navigation.PushAsync(reviewPage);
        }

        private async Task DownloadDataAsync()
        {
            try
            {

                if (_apiServices.CheckConnectivity())
                {

                    var accessToken = Helpers.Settings.AccessToken;
                    var userId = Helpers.Settings.StudentID;

                    var client = new HttpClient();
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                    // The endpoint path is joined onto the base address from the field by plain
                    // string concatenation.
                    var contentString = await client.GetStringAsync(uri + "api/LibraryBook/GetStockNewArrival");
                    // The whole deserialized list is assigned to the view model in place of its
                    // previous contents.
                    List<LibNewArrival> arrivals = JsonConvert.DeserializeObject<List<LibNewArrival>>(contentString);
                    ((LibNewArrivalViewModel)BindingContext).LibraryArrivalList = arrivals;

                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }

            }
            catch
            {
                // This bare catch handles network, authorization and JSON failures alike, with one
                // generic message.
                UserDialogs.Instance.Alert("Could not load the new arrivals", "Error");
            }
        }
    }
}
