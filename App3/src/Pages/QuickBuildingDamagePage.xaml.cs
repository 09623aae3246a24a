/*
 * Builds the quick building damage page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class QuickBuildingDamagePage : ContentPage
    {
        public QuickBuildingDamagePage()
        {
            InitializeComponent();
        }
    }
}
