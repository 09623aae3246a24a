/*
 * A FlexLayout whose children are declared in its paired XAML markup and loaded on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views.Render
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaudeMainPageRenderIos : FlexLayout
    {
        public SaudeMainPageRenderIos()
        {
            // Builds the children declared in the XAML; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
