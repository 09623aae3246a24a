/*
 * Builds the user page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class UserPage : ContentPage
    {
        public UserPage()
        {
            InitializeComponent();
        }
    }
}
