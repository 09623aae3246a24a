/*
 * Loads the page's XAML content when constructed, passing any exception to Auditor.LogError
 * instead of letting the constructor throw.
 */
using App3.ViewModels;
using System;

namespace App3.Views
{
    public partial class MedCabPharmacySearch 
    {
        public MedCabPharmacySearch()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                App3.Helpers.Auditor.LogError(ex);
            }
        }
    }
}
