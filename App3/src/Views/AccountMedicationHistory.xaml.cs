/*
 * Builds a page from its compiled XAML markup, logging any exception from that setup instead of
 * letting construction fail.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountMedicationHistory : ContentPage
    {
        public AccountMedicationHistory()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Construction still completes, so the page may have some controls left unset.
                Auditor.LogError(ex);
            }
        }
    }
}
