/*
 * Page whose constructor only loads the layout defined in its XAML.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class LocationCatastroPage : ContentPage
    {
        public LocationCatastroPage()
        {
            InitializeComponent();
        }
    }
}
