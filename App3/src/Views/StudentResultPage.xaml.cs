/*
 * Loads the signed-in student's results from the web API as soon as the page is built and binds
 * them to the ListData list, showing an alert when there is no connection or the request fails.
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
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StudentResultPage : ContentPage
	{
        ApiServices _apiServices = new ApiServices();
        readonly string uri = ServerUrl.Map("https://api.school.example/");
        public StudentResultPage ()
		{
			InitializeComponent ();
            // The constructor starts the download and returns before it finishes, and the method
            // catches its own errors.
            DownloadDataAsync();
        }
        private async Task DownloadDataAsync()
        {
            try
            {
                // With no connectivity, no request is sent and the list keeps its current items.
                if (_apiServices.CheckConnectivity())
                {
                    var accessToken = Settings.AccessToken;
                    var StudentID = Settings.StudentID;

                    string jsonString;
                    var client = new HttpClient
                    {
                        DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) }
                    };

                    // GetStringAsync throws on a non-success status, so HTTP errors reach the
                    // catch below.
                    jsonString = await client.GetStringAsync(uri + "api/StudentResult?studentid=" + StudentID);
                    var result = JsonConvert.DeserializeObject<List<StudentResult>>(jsonString);
                    ListData.ItemsSource = result;
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }
            }
            catch (Exception e)
            {
                // Any network, HTTP or JSON failure ends here, and the list is left unchanged.
                Acr.UserDialogs.UserDialogs.Instance.Alert("Could not load results: " + e.Message, "Error");
            }
        }
    }
}
