/*
 * Builds the recommendations page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class RecomendationsPage : ContentPage
    {
        public RecomendationsPage()
        {
            InitializeComponent();
        }
    }
}
