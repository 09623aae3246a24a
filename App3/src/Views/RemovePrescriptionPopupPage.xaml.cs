/*
 * Code-behind for a popup page; all of its content comes from markup.
 */
using Rg.Plugins.Popup.Pages;

namespace App3.Views
{
    public partial class RemovePrescriptionPopupPage : PopupPage
    {
        public RemovePrescriptionPopupPage()
        {
            InitializeComponent();
        }
    }
}
