/*
 * Builds the evaluation menu page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluationMenuPage : ContentPage
    {
        public EvaluationMenuPage()
        {
            InitializeComponent();
        }
    }
}
