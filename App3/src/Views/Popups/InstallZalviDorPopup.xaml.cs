/*
 * A popup page that stays open when the user taps outside it or presses the back button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Navigation;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;

namespace App3.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InstallZalviDorPopup : PopupPage
    {

        public InstallZalviDorPopup()
        {
			InitializeComponent ();
            CloseWhenBackgroundIsClicked = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so it does not close this popup.
            return true;
        }
    }
}
