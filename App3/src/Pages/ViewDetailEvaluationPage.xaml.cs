using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class ViewDetailEvaluationPage : ContentPage
    {
        public ViewDetailEvaluationPage()
        {
            InitializeComponent();
            // The school evaluation when its menu opened this page, else the building evaluation.
            MainViewModel main = MainViewModel.GetInstance();
            BindingContext = App.Navigator.CurrentPage is EvaluacoleMenuPage ? (object)main.CurrentEvaluacole : main.CurrentEvaluation;
        }
    }
}
