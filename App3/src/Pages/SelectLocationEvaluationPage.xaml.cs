/*
 * Builds the page from XAML, then asks the one shared MainViewModel instance to run
 * LoadEvaluationLocations.
 */
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class SelectLocationEvaluationPage : ContentPage
    {
        public SelectLocationEvaluationPage()
        {
            InitializeComponent();
            MainViewModel.GetInstance().LoadEvaluationLocations();
        }
    }
}
