/*
 * Fetches the signed-in student's gate attendance summary from the attendance API and shows it in
 * the page's list. The constructor builds the XAML, then starts the download. The download reads
 * the token and student ID from Settings, checks connectivity, sends an authenticated GET, turns
 * the JSON list into objects and binds them to the list. Any exception ends in an error alert.
 */
using App.Common;
using App3.Helpers;
using App3.Models;
using App3.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GateAttSmryPage : ContentPage
    {
        string uri = ServerUrl.Map("https://attendance-api.example/");
        ApiServices _apiServices = new ApiServices();
        public GateAttSmryPage()
        {
            InitializeComponent();
            // The call is not awaited, so construction finishes while the request is still
            // running.
            DownloadDataAsync();
        }      
        private async Task DownloadDataAsync()
        {
            try
            {
                string accessToken = Settings.AccessToken;
                string studentID = Settings.StudentID;

                if (_apiServices.CheckConnectivity())
                {
                    // For student ID 42, the request URL is uri + "api/GateAttSmry?studentid=42",
                    // with the bearer token in the Authorization header.
                    string content = await new HttpClient
                    {
                        DefaultRequestHeaders =
                            { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) }
                    }.GetStringAsync(uri + "api/GateAttSmry?studentid=" + studentID);

                    List<GateAttSmry> attendance = JsonConvert.DeserializeObject<List<GateAttSmry>>(content);
                    // Setting ItemsSource replaces whatever rows the list showed before.
                    ListData.ItemsSource = attendance;
                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }
            }
            catch
            {
                // This catch handles network failures and non-success status codes, both thrown by
                // GetStringAsync, as well as JSON that cannot be deserialized.
                UserDialogs.Instance.Alert("Could not load the gate attendance", "Error");
            }
        }
    }
}
