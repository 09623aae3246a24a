/*
 * Builds the login page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }
    }
}
