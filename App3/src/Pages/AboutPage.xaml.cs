/*
 * Builds the about page from its XAML; it adds no logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
        }
    }
}
