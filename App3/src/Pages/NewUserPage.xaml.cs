/*
 * Builds the new user page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class NewUserPage : ContentPage
    {
        public NewUserPage()
        {
            InitializeComponent();
        }
    }
}
