/*
 * Builds the page from XAML, then calls the shared view model's LoadHelps.
 */
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class SelectHelpPage : ContentPage
    {
        public SelectHelpPage()
        {
            InitializeComponent();
            MainViewModel.GetInstance().LoadHelps();
        }
    }
}
