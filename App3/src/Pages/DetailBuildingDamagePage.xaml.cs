/*
 * Builds the detailed building damage page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class DetailBuildingDamagePage : ContentPage
    {
        public DetailBuildingDamagePage()
        {
            InitializeComponent();
        }
    }
}
