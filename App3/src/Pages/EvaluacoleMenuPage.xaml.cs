/*
 * Builds the school evaluation menu page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluacoleMenuPage : ContentPage
    {
        public EvaluacoleMenuPage()
        {
            InitializeComponent();
        }
    }
}
