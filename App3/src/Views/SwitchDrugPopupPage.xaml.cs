/*
 * Popup page whose constructor loads its XAML-defined layout and logs any error raised while doing
 * so instead of throwing it.
 */
using App3.Helpers;
using FFImageLoading.Svg.Forms;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SwitchDrugPopupPage : PopupPage
    {
        public SwitchDrugPopupPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // The exception is not rethrown, so callers still get a page even when its XAML
                // content failed to load.
                Auditor.LogError(ex);
            }
        }
    }
}
