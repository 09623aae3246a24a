/*
 * Loads the library book list from the school API when the page is created, shows it in ListData,
 * and filters it locally as the user types in the search bar. The downloaded books are kept in
 * tempdata, which the search handler reads; until a download succeeds it is null, and the handler
 * then shows no filtered results.
 */
using App.Common;
using App3.Models;
using App3.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibraryBookPage : ContentPage
    {
        ApiServices _apiServices = new ApiServices();
        string uri = ServerUrl.Map("https://schoolapi.example/");
        public List<LibraryBook> tempdata;
        public LibraryBookPage()
        {
            InitializeComponent();
            // Not awaited, so the constructor returns before the books arrive and the page appears
            // with an empty list.
            DownloadDataAsync();
        }

        /// <summary>
        /// Every failure here, network, HTTP status or JSON, is caught and reported to the user
        /// with an alert; the list stays empty.
        /// </summary>
        private async Task DownloadDataAsync()
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {

                   
                    var token = Helpers.Settings.AccessToken;
                    var Studentid = Helpers.Settings.StudentID;
                    var client = new HttpClient();
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                    // The path is joined by plain concatenation, so uri must end with a slash.
                    var booksJson = await client.GetStringAsync(uri + "api/LibraryBook");

                    tempdata = Newtonsoft.Json.JsonConvert.DeserializeObject<List<LibraryBook>>(booksJson);
                    ListData.ItemsSource = tempdata;
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }
            }
            catch
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Could not load books. Please try again or sign in again.", "Error");
            }
        }

        private void SearchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Empty search text, or no data yet, puts back the full unfiltered list.
            if (string.IsNullOrEmpty(e.NewTextValue) || tempdata == null)
            {
                ListData.ItemsSource = tempdata;
                return;
            }
            var keywords = SearchText.Text;
            // Lowercasing both sides makes the match case-insensitive, so "math" matches
            // "Mathematics".
            ListData.ItemsSource = tempdata.Where(book => book.Stock_Name.ToLower().Contains(keywords.ToLower()));
        }
    }
}
