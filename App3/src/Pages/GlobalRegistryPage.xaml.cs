/*
 * Builds the global registry page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class GlobalRegistryPage : ContentPage
    {
        public GlobalRegistryPage()
        {
            InitializeComponent();
        }
    }
}
