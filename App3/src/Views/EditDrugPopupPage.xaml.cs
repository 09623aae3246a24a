/*
 * Popup page that loads its XAML layout, logging any load failure rather than throwing it.
 */
using App3.Helpers;
using Rg.Plugins.Popup.Pages;
using System;

namespace App3.Views
{
	public partial class EditDrugPopupPage : PopupPage
	{
        public EditDrugPopupPage()
		{
            try
            {
                this.InitializeComponent();

            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so construction still succeeds with a possibly
                // half-built page.
                Auditor.LogError(ex);
            }
        }
	}
}
