/*
 * Builds the help page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HelpPage : ContentPage
    {
        public HelpPage()
        {
            InitializeComponent();
        }
    }
}
