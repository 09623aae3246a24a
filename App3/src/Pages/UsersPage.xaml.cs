/*
 * Builds the users page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class UsersPage : ContentPage
    {
        public UsersPage()
        {
            InitializeComponent();
        }
    }
}
