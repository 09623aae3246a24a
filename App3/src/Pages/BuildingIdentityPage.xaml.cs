/*
 * Builds the building identity page from XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class BuildingIdentityPage : ContentPage
    {
        public BuildingIdentityPage()
        {
            InitializeComponent();
        }
    }
}
