/*
 * Builds the school general info page from XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluacoleGeneralInfo : ContentPage
    {
        public EvaluacoleGeneralInfo()
        {
            InitializeComponent();
        }
    }
}
