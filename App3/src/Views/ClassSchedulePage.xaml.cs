/*
 * Downloads the signed-in student's class schedule and shows it grouped by day. The constructor
 * starts the download without awaiting it. When CheckConnectivity reports a connection, the
 * request sends the stored access token as a bearer header and the student ID as a query value.
 * The JSON list is sorted by ClassDay, grouped by ClassDayName and bound to ScheduleList.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using App3.Helpers;
using App3.Models;
using App3.Services;
using App3.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClassSchedulePage : ContentPage
    {
        public IList<ClassSchedule> Items { get; private set; }
        public List<ObservableGroupCollection<string, ClassSchedule>> GroupedData { get; set; }

        private ApiServices _apiServices = new ApiServices();
        string uri = ServerUrl.Map("https://schoolapi.example/");

        public ClassSchedulePage()
        {
            InitializeComponent();           
            
            // Not awaited, so the page appears empty until the list arrives, and failures surface
            // only through the method's own alerts.
            DownloadScheduleAsync();
        }

        private async Task DownloadScheduleAsync()
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {
                    string jwt = Settings.AccessToken;
                    var sid = Settings.StudentID;

                    HttpClient httpClient = new HttpClient() { DefaultRequestHeaders = { Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", jwt) } };
                    var response = await httpClient.GetStringAsync($"{uri}" + "api/StudentSchedule?studentid=" + sid);
                    var items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ClassSchedule>>(response);

                    Items = items;
                    // GroupBy keeps first-seen order, so sorting first puts groups in ClassDay
                    // order, e.g. day 1 "Monday" before day 2.
                    GroupedData = Items.OrderBy(p => p.ClassDay).GroupBy(p => p.ClassDayName).Select(p => new ObservableGroupCollection<string, ClassSchedule>(p)).ToList();
                    ScheduleList.ItemsSource = GroupedData;
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.Alert("Info", "No Internet Connection", null);
                }
            }
            catch
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Could not load the class schedule", "Error");
            }
        }
    }
}
