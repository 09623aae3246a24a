/*
 * Builds a popup page from compiled XAML markup, logging any load failure instead of letting
 * construction throw.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditLocationPopupPage : PopupPage
    {
        public EditLocationPopupPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // The exception is swallowed, so the page is still constructed, possibly without
                // its controls.
                Helpers.Auditor.LogError(ex);
            }
        }
    }
}
