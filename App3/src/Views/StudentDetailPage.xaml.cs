/*
 * Shows the stored student's details on a page. Creating the page starts an async load that checks
 * connectivity, sets the photo URL, fetches the student record with a bearer token and fills the
 * labels from the first record. A missing connection or any exception ends in an alert instead of
 * reaching the caller.
 */
using Xamarin.Forms;
using App3.ViewModels;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using App3.Services;
using System.Linq;
using Acr.UserDialogs;
using App3.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using App.Common;

namespace App3.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StudentDetailPage : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor, so this ID is read from settings once,
        /// when the page is created.
        /// </summary>
        string studentId = Helpers.Settings.StudentID;
        string uri = ServerUrl.Map("https://api.school.example/");
       
        
        readonly ApiServices _apiServices = new ApiServices();

        public StudentDetailPage()
        {
            InitializeComponent();
            // Not awaited: the constructor returns before the request finishes, and because the
            // method is async void, all failures must be caught inside it.
            StudentDetailAsync();

           
        }

        async void StudentDetailAsync()
        {

            try
            {
                if (_apiServices.CheckConnectivity())
                {
                    // The photo is set before the request, so it still loads when the detail call
                    // fails.
                    StudentImage.Source = new UriImageSource
                    {
                        Uri = new System.Uri(ServerUrl.Map("https://admin.school.example/Photos/Student/") + studentId + ".jpg")
                    };

                    var accessToken = Helpers.Settings.AccessToken;
                    var studentID = Helpers.Settings.StudentID;
                    var client = new HttpClient()
                    {
                        DefaultRequestHeaders = { Authorization = new AuthenticationHeaderValue("Bearer", accessToken) }
                    };
                    // The parts are joined with no separator, so uri must end in a slash; for ID
                    // 42 the path ends in api/StudentDetail/42.
                    var response = await client.GetStringAsync(uri + "api/StudentDetail/" + studentID);

                    var students = JsonConvert.DeserializeObject<List<StudentDetail>>(response);

                    // Only the first element of the list is shown; an empty list makes First
                    // throw, which the catch below reports and the labels keep their XAML text.
                    ManualID.Text = students.Select(y => y.ManualID).First();
                    FirstName.Text = students.Select(y => y.FirstName).First();
                    EmailSelf.Text = students.Select(y => y.EmailSelf).First();
                    HouseName.Text = students.Select(y => y.HouseName).First();
                    ClassName.Text = students.Select(y => y.ClassName).First();
                    

                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");

                    // Returns without touching the labels, so they keep their XAML text.
                    return ;
                }


            }
            catch(System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
                UserDialogs.Instance.Alert("Could not load student details", "Error");
                
            }


        }
     
    }
}
