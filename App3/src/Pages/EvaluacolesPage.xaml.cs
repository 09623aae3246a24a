/*
 * Builds the school evaluations list page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluacolesPage : ContentPage
    {
        public EvaluacolesPage()
        {
            InitializeComponent();
        }
    }
}
