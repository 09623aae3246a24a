/*
 * Loads the signed-in student's fee records when the page is built and shows them in ListData. The
 * student id and bearer token come from Settings, and the JSON reply is read as a list of
 * StudentFee. Missing connectivity or any failure shows an alert instead.
 */
using App.Common;
using Acr.UserDialogs;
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
    public partial class StudentFeePage : ContentPage
    {
        ApiServices _apiServices = new ApiServices();
        string uri = ServerUrl.Map("https://api.school.example/");
        
        public StudentFeePage()
        {
            InitializeComponent();
            // The task is not awaited, so the page appears before the list fills, and errors are
            // handled inside the method.
            DownloadDataAsync();
        }

        async Task DownloadDataAsync()
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {
                    var token = Settings.AccessToken;
                    string studentid = Settings.StudentID;

                    var client = new HttpClient()
                    {
                        DefaultRequestHeaders =
                        {
                            Authorization = new AuthenticationHeaderValue("Bearer", token)
                        }
                    };
                    

                    // The student id is added as the query string value.
                    var response = await client.GetStringAsync(uri + $"api/StudentFee?studentid=" + studentid);
                    var data = JsonConvert.DeserializeObject<List<StudentFee>>(response);
                    ListData.ItemsSource = data;
                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection", null);
                }
            }
            catch
            {
                // Any exception ends up here, whether from the request or the JSON parsing, so the
                // user sees the same message for every failure.
                UserDialogs.Instance.Alert("Could not load the fees", "Error");
            }


        }   
    }
}
