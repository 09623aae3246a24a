/*
 * Popup page whose content comes entirely from its XAML markup.
 */
using Rg.Plugins.Popup.Pages;

namespace App3.Views
{
    public partial class UpdateOldDrugsPopup : PopupPage
    {
        public UpdateOldDrugsPopup()
        {
            InitializeComponent();
        }
    }
}
