/*
 * Builds the page from its XAML, passing any failure to Helpers.Auditor.LogError instead of
 * throwing.
 */
using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class HelpHome : ContentPage
    {
        public HelpHome()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (Exception ex)
            {
                // The constructor still returns, so callers may get a page with missing controls.
                Helpers.Auditor.LogError(ex);
            }
        }
    }
}
