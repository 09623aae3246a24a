/*
 * Builds the school pavilions page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluacolePabellons : ContentPage
    {
        public EvaluacolePabellons()
        {
            InitializeComponent();
        }
    }
}
