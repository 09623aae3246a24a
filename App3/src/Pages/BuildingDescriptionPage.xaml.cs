/*
 * Builds the building description page from XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class BuildingDescriptionPage : ContentPage
    {
        public BuildingDescriptionPage()
        {
            InitializeComponent();
        }
    }
}
