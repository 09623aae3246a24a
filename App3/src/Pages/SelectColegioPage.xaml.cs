/*
 * Builds the school selection page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class SelectColegioPage : ContentPage
    {
        public SelectColegioPage()
        {
            InitializeComponent();
        }
    }
}
