using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class ResourcesMediaPage : ContentPage
    {
        public ResourcesMediaPage()
        {
            InitializeComponent();
            // The same step ends both menus: the building evaluation's, or else the school's.
            MainViewModel main = MainViewModel.GetInstance();
            BindingContext = App.Navigator.CurrentPage is EvaluationMenuPage ? (object)main.CurrentEvaluation : main.CurrentEvaluacole;
        }
    }
}
