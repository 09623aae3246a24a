/*
 * Registers a student from the e-mail, password and confirmation fields. It stops early without a
 * connection and hands all three values to the API service. On success it confirms with a dialog
 * and pops back to the previous page; otherwise it shows a failure message inline.
 */
using System;
using Acr.UserDialogs;
using App3.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    /// <summary>Creates the sign-in of a student whose e-mail the school holds, then goes back to log in.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPage : ContentPage
    {
        ApiServices _apiServices = new ApiServices();

        public RegisterPage()
        {
            InitializeComponent();
        }

        async void BtnRegister_Clicked(object sender, EventArgs e)
        {
            try
            {
                if (!_apiServices.CheckConnectivity())
                {
                    UserDialogs.Instance.Alert("Info", "No Internet Connection");
                    return;
                }
                // The confirmation is passed through unchecked, so the service decides whether a
                // mismatch fails.
                if (await _apiServices.RegisterAsync(txtEmail.Text, txtPassword.Text, txtConfirmPassword.Text))
                {
                    await DisplayAlert("Info", "Registered! Log in now.", "OK");
                    // Waits for the user to dismiss the alert before going back.
                    await Navigation.PopAsync();
                }
                else
                    txtMessage.Text = "Registration failed";
            }
            catch
            {
                UserDialogs.Instance.Alert("Info", "try later..");
            }
        }
    }
}
