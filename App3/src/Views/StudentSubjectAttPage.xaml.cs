/*
 * Shows the signed-in student's attendance per subject. The constructor starts a load without
 * awaiting it. If connectivity is reported, the load fetches a JSON list using the stored bearer
 * token and student ID and binds it to ListData. Otherwise, or on any error, it shows an alert.
 */
using App.Common;
using App3.Helpers;
using App3.Models;
using App3.Services;
using App3.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StudentSubjectAttPage : ContentPage
	{
		/// <summary>
		/// Request paths are appended directly to this value, so it must keep its trailing slash.
		/// </summary>
		private readonly string uri = ServerUrl.Map("https://api.example/");
		//Services  
		ApiServices _apiServices = new ApiServices();

		public StudentSubjectAttPage ()
		{
			InitializeComponent ();
            //get data
            this.DownloadDataAsync();

        }
        //getting Student Attendance data in details
        private async System.Threading.Tasks.Task DownloadDataAsync()
        {
            try
            {

                if (_apiServices.CheckConnectivity())
                {
                    var accessToken = Settings.AccessToken;
                    var studentId = Settings.StudentID;
                    // A new client is built on each load so the current access token goes into its
                    // Authorization header.
                    var client = new HttpClient()
                    { DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) } };

                    // The student ID is concatenated into the query string without escaping.
                    var json = await client.GetStringAsync(uri + "api/StudentSubjectAtt?studentid=" + studentId);
                    var attendance = JsonConvert.DeserializeObject<List<StudentSubjectAtt>>(json);
                    ListData.ItemsSource = attendance;

                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection", null);
                }

            }
            catch
            {
                // Network, HTTP status and deserialization failures all land here, and the list
                // keeps its previous items.
                UserDialogs.Instance.Alert("Could not load the subject attendance", "Error");
            }

        }
    }

}
