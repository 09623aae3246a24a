/*
 * Builds the new organization page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class NewOrganizationPage : ContentPage
    {
        public NewOrganizationPage()
        {
            InitializeComponent();
        }
    }
}
