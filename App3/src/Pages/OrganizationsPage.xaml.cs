/*
 * Builds the organizations page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class OrganizationsPage : ContentPage
    {
        public OrganizationsPage()
        {
            InitializeComponent();
        }
    }
}
