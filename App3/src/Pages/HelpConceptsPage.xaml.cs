/*
 * Static page whose constructor only loads the layout from its XAML.
 */
using TK.CustomMap.Sample;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HelpConceptsPage : ContentPage
    {
        public HelpConceptsPage()
        {
            InitializeComponent();
        }
    }
}
