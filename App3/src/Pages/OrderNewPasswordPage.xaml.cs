/*
 * Builds the order new password page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class OrderNewPasswordPage : ContentPage
    {
        public OrderNewPasswordPage()
        {
            InitializeComponent();
        }
    }
}
