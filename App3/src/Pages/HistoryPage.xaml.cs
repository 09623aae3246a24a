/*
 * Builds the page from XAML, then calls the shared view model's LoadEvaluations.
 */
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HistoryPage : ContentPage
    {
        public HistoryPage()
        {
            InitializeComponent();
            MainViewModel.GetInstance().LoadEvaluations();
        }
    }
}
