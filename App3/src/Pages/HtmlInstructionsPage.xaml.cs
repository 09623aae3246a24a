/*
 * Page that takes a TKRoute and binds its XAML to an HtmlInstructionsViewModel built from that
 * route.
 */
using TK.CustomMap.Overlays;
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HtmlInstructionsPage : ContentPage
    {
        public HtmlInstructionsPage(TKRoute route)
        {
            InitializeComponent();
            BindingContext = new TK.CustomMap.Sample.HtmlInstructionsViewModel(route);
        }
    }
}
