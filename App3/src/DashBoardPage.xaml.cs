/*
 * Shows a student's dashboard in a Xamarin.Forms navigation page. On construction it loads the
 * student's photo from a URL built from the stored student ID, then starts a bearer-token GET that
 * fills in the student's name and class. Each tap handler checks for Internet access and either
 * shows an alert or pushes a new feature page. Logout clears the stored credentials and swaps this
 * page for the login page. Student ID and access token come from Helpers.Settings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using App3.Models;
using App3.Services;
using App3.Helpers;
using App3.Views;
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Essentials;
using Acr.UserDialogs;
using App.Common;

namespace App3
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashBoardPage : ContentPage
    {
        /// <summary>
        /// API base for StudentDetailAsync, which appends the path by plain string concatenation.
        /// </summary>
        string uri = ServerUrl.Map("https://api.school.example/");

        ApiServices _apiServices = new ApiServices();
        /// <summary>
        /// Read once, when the page is created, and used for the photo URL; StudentDetailAsync
        /// reads the setting again into a local of the same name.
        /// </summary>
        string studentId = Helpers.Settings.StudentID;

        public DashBoardPage()
        {
            InitializeComponent();

            // The photo URL is the mapped folder plus the ID plus ".jpg"; for example, an ID of
            // 1024 ends the URL with "1024.jpg".
            StudentImage.Source = new UriImageSource
            {
                Uri = new Uri(ServerUrl.Map("http://admin.school.example/Photos/Student/") + studentId + ".jpg")
            };

            // Not awaited, because the method is async void, so the constructor returns before the
            // name and class labels are filled. Errors are handled inside that method.
            StudentDetailAsync();
        }
        public async void AttendanceButtonTapped(object sender, EventArgs args)
        {
            // Only full Internet access passes this check; constrained, local-only or unknown
            // access also shows the alert.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await Application.Current.MainPage.DisplayAlert("AA", "BB", "Ok");
                return;
            }
            await Navigation.PushAsync(new GateAttSmryPage());
        }

        /// <summary>
        /// This handler and the ones after it repeat the same check and push a new page instance on
        /// every tap.
        /// </summary>
        private async void ScheduleButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new ClassSchedulePage());
        }

        private async void ExamsButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else

                await Navigation.PushAsync(new StudentResultPage2());
        }

        private async void FeeButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new StudentFeePage());
        }


        private async void LibraryButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new LibMenuPage());
        }
        private async void MyInfoButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new StudentDetailPage());
        }
        private async void GradesButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new GradesPage());
        }
        private async void CashUsageButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new CashUsagePage());
        }
        
        private async void MessageButtonTapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                await DisplayAlert("No Internet", "", "OK");
            else
                await Navigation.PushAsync(new MessagePage());
        }

        /// <summary>
        /// Fetches the student record and writes the first entry's first name and class into the
        /// header labels.
        /// </summary>
        private async void StudentDetailAsync()
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {
                    string accessToken = Helpers.Settings.AccessToken;
                    string studentId = Helpers.Settings.StudentID;
                    var client = new HttpClient();
                    var header = client.DefaultRequestHeaders;
                    header.Authorization = new AuthenticationHeaderValue
                     ("Bearer", accessToken);
                    var url = uri + "api/StudentDetail/" + studentId;

                    var response = await client.GetStringAsync(url);

                    // The endpoint returns a JSON array. Only its first element is used, and an
                    // empty array makes First throw, which lands in the catch below.
                    var data = JsonConvert.DeserializeObject<List<StudentDetail>>(response);

                    StudentName.Text = data.Select(y => y.FirstName).First();
                    StudentClass.Text = data.Select(y => y.ClassName).First(); 
                }
                 else
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
            }
            catch
            {
              // Any failure ends here, including a network error, an error status from
              // GetStringAsync, unparsable JSON or an empty list.
              UserDialogs.Instance.Alert("Info", "try later");
            }
            
        }
        private async void LogoutMenuItem_Clicked(object sender, EventArgs e)
        {
            // All four stored values are cleared before navigating, so the login page starts with
            // no saved token or student ID.
            Helpers.Settings.AccessToken = string.Empty;
            Helpers.Settings.Username = string.Empty;
            Helpers.Settings.Password = string.Empty;
            Helpers.Settings.StudentID = string.Empty;

            // The login page is inserted beneath this one and this page is then popped, so the
            // login page becomes current and Back no longer returns to the dashboard.
            Navigation.InsertPageBefore(new LoginPage(), this);
            await Navigation.PopAsync();
        }
    }
}
