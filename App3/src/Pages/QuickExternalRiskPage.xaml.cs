/*
 * Builds the quick external risk page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class QuickExternalRiskPage : ContentPage
    {
        public QuickExternalRiskPage()
        {
            InitializeComponent();
        }
    }
}
