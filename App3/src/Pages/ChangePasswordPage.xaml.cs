/*
 * Builds the change password page from XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class ChangePasswordPage : ContentPage
    {
        public ChangePasswordPage()
        {
            InitializeComponent();
        }
    }
}
