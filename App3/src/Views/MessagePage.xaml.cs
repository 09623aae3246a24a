/*
 * Lets the user compose a subject and body on this page and send them to a web API as a JSON
 * message for the stored student. A button tap runs AddMessage, which checks connectivity,
 * validates both entries, builds an EduMessage, POSTs it and reports the outcome with an alert.
 */
using App.Common;
using App3.Helpers;
using App3.Models;
using App3.Services;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessagePage : ContentPage
    {
        ApiServices _apiServices = new ApiServices();
        /// <summary>
        /// Target endpoint for the POST, resolved once when the page is created.
        /// </summary>
        string uri = ServerUrl.Map("http://school-messages.example/api/EduMessages");
        public MessagePage()
        {
            InitializeComponent();
        }

        public async Task AddMessage()
        {
            // Any exception thrown in the send path, including a failed StudentID conversion or a
            // network error, ends in the generic failure alert below.
            try
            {
                //Check Connectivity
                if (_apiServices.CheckConnectivity())
                {
                    var httpClient = new HttpClient();
                    var subject = txtMessageSubject.Text;
                    var msg = txtMessageBody.Text;

                    // Stops before any request when either entry is null or empty, so no partial
                    // message is sent.
                    if (string.IsNullOrEmpty(subject) || string.IsNullOrEmpty(msg))
                    {
                        Acr.UserDialogs.UserDialogs.Instance.Alert("Alert", "Enter subject and message");
                        return;
                    }
                    EduMessage eduMessage = new EduMessage
                    {
                        StudentID = Convert.ToInt32(Settings.StudentID),
                        MsgSubject = subject,
                        MsgText = msg
                    };

                    var json = JsonConvert.SerializeObject(eduMessage);
                    HttpContent httpContent = new StringContent(json);                    
                    httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    // Sends the serialized EduMessage as the JSON body.
                    var result = await httpClient.PostAsync(uri, httpContent);

                    if (result.IsSuccessStatusCode)
                    {
                        // Entries are cleared only after a success status, so after a failure the
                        // user can resend the same text.
                        await DisplayAlert("Info", "Message Sent!", "OK");

                        //Clears Entries
                        txtMessageSubject.Text = "";
                        txtMessageBody.Text = "";
                        return;
                    }
                    await DisplayAlert("Alert", "Message Failed!", "OK");
                    return;
                }
                // Reached only when the connectivity check fails.
                Acr.UserDialogs.UserDialogs.Instance.Alert("Info", "No Internet Connection");
            }
            catch (Exception)
            {
                Acr.UserDialogs.UserDialogs.Instance.Alert("Info", "Unable to Save!");
            }
        }

        /// <summary>
        /// Needs no try/catch here because AddMessage handles its own exceptions.
        /// </summary>
        private async void Button_Clicked(object sender, EventArgs e)
        {
            await AddMessage();
        }
    }
}
