/*
 * Popup page from Rg.Plugins.Popup whose constructor only loads its XAML layout.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Pages
{
    public partial class HelpPopupPage : PopupPage
    {
        public HelpPopupPage()
        {
            InitializeComponent();
        }
    }
}
