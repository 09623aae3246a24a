/*
 * Loads the stored student's grades and shows them in a list: the constructor starts the download,
 * which calls the grades endpoint with the saved bearer token and student ID, parses the JSON and
 * binds the items sorted by GradeYear.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Acr.UserDialogs;
using App3.Models;
using App3.Services;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GradesPage : ContentPage
	{
		private ApiServices _apiServices = new ApiServices();

		private string uri = ServerUrl.Map(" https://gradesapi.example/");
		public GradesPage()
		{
			InitializeComponent();
			// Not awaited, so the page appears before data arrives; failures are caught inside the
			// method.
			DownloadDataAsync();
		}

		private async Task DownloadDataAsync()
		{
			try
			{
				if (_apiServices.CheckConnectivity() == true)
				{
					string accessToken = Helpers.Settings.AccessToken;
					string studentId = Helpers.Settings.StudentID;

					var client = new HttpClient();
					client.DefaultRequestHeaders.Authorization =
								new AuthenticationHeaderValue("Bearer", accessToken);
					var url = uri + "api/EduStudentGrades?studentid=" + studentId;
					var result = await client.GetStringAsync(url);

					var data = JsonConvert.DeserializeObject<List<StudentGrade>>(result);

					ListData.ItemsSource = data.OrderBy(x => x.GradeYear);
				}
				else
				{
					UserDialogs.Instance.Alert("Info", "No Internet Connection");
				}
			}
			catch (Exception ex)
			{
				// Network errors, non-success HTTP statuses and JSON parse errors all land here.
				UserDialogs.Instance.Alert(ex.Message, "Error");
			}

		}
	}
}
