/*
 * Builds the admin team page from its XAML; nothing more.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class AdminTeamPage : ContentPage
    {
        public AdminTeamPage()
        {
            InitializeComponent();
        }
    }
}
