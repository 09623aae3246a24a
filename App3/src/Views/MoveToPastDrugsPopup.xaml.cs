/*
 * Code-behind for a popup page that just loads its markup layout.
 */
using Rg.Plugins.Popup.Pages;

namespace App3.Views
{
    public partial class MoveToPastDrugsPopup : PopupPage
    {
        public MoveToPastDrugsPopup()
        {
            InitializeComponent();
        }
    }
}
