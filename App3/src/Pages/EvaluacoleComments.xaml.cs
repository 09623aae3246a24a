/*
 * Builds the school comments page from its XAML; nothing more.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluacoleComments : ContentPage
    {
        public EvaluacoleComments()
        {
            InitializeComponent();
        }
    }
}
