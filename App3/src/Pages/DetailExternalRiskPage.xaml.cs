/*
 * Builds the detailed external risk page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class DetailExternalRiskPage : ContentPage
    {
        public DetailExternalRiskPage()
        {
            InitializeComponent();
        }
    }
}
