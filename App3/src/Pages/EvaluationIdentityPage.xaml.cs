/*
 * Builds the evaluation identity page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EvaluationIdentityPage : ContentPage
    {
        public EvaluationIdentityPage()
        {
            InitializeComponent();
        }
    }
}
