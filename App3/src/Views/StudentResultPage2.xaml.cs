/*
 * Loads the signed-in student's results from the web API and shows them grouped by subject. The
 * constructor starts the download, which checks connectivity, sends a GET with the saved bearer
 * token and student ID, deserializes the JSON, and binds subject groups to ListData. Any failure
 * ends in an alert rather than an exception.
 */
using App.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App3.Models;
using App3.ViewModels;
using Acr.UserDialogs;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentResultPage2 : ContentPage
    {
        readonly Services.ApiServices _apiServices = new Services.ApiServices();
        public IList<StudentResult> Items { get; private set; }
        public List<ObservableGroupCollection<string, StudentResult>> GroupedData { get; set; }
        string uri = ServerUrl.Map("https://api.school.example/");
        public StudentResultPage2()
        {
            InitializeComponent();
            // This call is not awaited, so the page appears first and the list fills in when the
            // download finishes; errors are handled inside the method.
            DownloadDataAsync();

        }

        public async Task DownloadDataAsync()
        {
            try {
                if (_apiServices.CheckConnectivity())
                {
                    string accessToken = Helpers.Settings.AccessToken;
                    string studentid = Helpers.Settings.StudentID;

                    var http = new HttpClient();
                    http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    var response = await http.GetStringAsync(uri + "api/StudentResult?studentid=" + studentid);

                     var results = JsonConvert.DeserializeObject<List<StudentResult>>(response);
                    Items = results;

                    // Sorting first gives alphabetical groups because GroupBy keeps first-seen
                    // order: subjects Math, Art, Math give Art (1 item), then Math (2 items).
                    GroupedData = Items.OrderBy(p => p.SubjectName).GroupBy(p => p.SubjectName).Select(p =>
                    new ObservableGroupCollection<string, StudentResult>(p)).ToList();
                    ListData.ItemsSource = GroupedData;

                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection", null);
                    return;
                }
            }catch
            {
                // Network errors, malformed JSON, and a JSON null body (OrderBy then throws) all
                // end here.
                UserDialogs.Instance.Alert("Could not load results", "Error", null);
            }
        }

    }
}
