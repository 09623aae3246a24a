/*
 * Builds the evaluation type selection page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class SelectTypeEvaluationPage : ContentPage
    {
        public SelectTypeEvaluationPage()
        {
            InitializeComponent();
        }
    }
}
