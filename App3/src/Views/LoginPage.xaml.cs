/*
 * Handles sign-in and the way to registration on a page that binds to itself. A login checks
 * connectivity, exchanges the typed credentials for an access token, then looks up the student ID
 * with that token. Token, ID and username are stored in the app settings, and the dashboard takes
 * this page's place in the navigation stack. Any exception from the service calls is caught and
 * shown as a generic retry alert.
 */
using System;

using Plugin.Connectivity;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using App3.ViewModels;
using App3.Models;
using App3.Services;
using App3.Views;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
      
        public string Email { get; set; }
        public string Password { get; set; }
        public object CrossConnectivity { get; private set; }

        public LoginPage()
        {
            InitializeComponent();
            // The page is its own binding context, so markup bindings resolve against Email,
            // Password and IsBusy here.
            BindingContext = this;
            this.IsBusy = false;
        }
        async void Button_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new StudentDetailPage());
        }
        ApiServices _apiServices = new ApiServices();
     
        async void BtnLogin_Clicked(object sender, EventArgs e)
        {
           
            try
            {
                // Without a connection only an alert is shown, and IsBusy is never set.
                if (_apiServices.CheckConnectivity())
                {
                    this.IsBusy = true;
                    Email = txtUsername.Text;
                    Password = txtPassword.Text;

                    var accessToken = await _apiServices.LoginAsync(Email, Password);
                    // An empty or null token counts as failed credentials, and the message goes in
                    // txtMessage rather than a dialog.
                    if (!string.IsNullOrEmpty(accessToken))
                    {
                        this.IsBusy = false;
                        var studentID = await _apiServices.GetStudentIDAsync(Email, accessToken);
                        Helpers.Settings.AccessToken = accessToken;
                        Helpers.Settings.StudentID = studentID;
                        Helpers.Settings.Username = txtUsername.Text;
                        // Only the username is kept for later; the stored password is overwritten
                        // with an empty string.
                        Helpers.Settings.Password = string.Empty;
                        // Inserting the dashboard below this page and then popping replaces the
                        // login page, so Back cannot return to it. Both calls need the page to sit
                        // on a navigation stack.
                        Navigation.InsertPageBefore(new DashBoardPage(), this);
                        await this.Navigation.PopAsync();
                    }
                    else
                    {
                        this.IsBusy = false;
                        txtMessage.Text = "Invalid Login";
                        
                    }
                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }
            }
            catch
            {
                // Clears the busy state in case the failure came after it was set.
                this.IsBusy = false;
                UserDialogs.Instance.Alert("Info", "try later..");
            }
        }

        async void OnSignUpButtonClicked(object sender, EventArgs e)
        {
            try
            {
                if (_apiServices.CheckConnectivity())
                {
                    // Registration opens only when online; on success RegisterPage pops back here.
                    await Navigation.PushAsync(new RegisterPage());
                }
                else
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
                }
            }
            catch
            {
                UserDialogs.Instance.Alert("Info", "try later..");
            }
        }
    }
}
