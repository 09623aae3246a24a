/*
 * Code-behind for a popup page that only loads its markup layout.
 */
using Rg.Plugins.Popup.Pages;

namespace App3.Views
{
    public partial class ConfirmDrugDeletionPopup : PopupPage
    {
        public ConfirmDrugDeletionPopup()
        {
            InitializeComponent();
        }
    }
}
