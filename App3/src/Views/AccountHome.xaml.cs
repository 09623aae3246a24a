/*
 * Builds a page from its XAML, hands any build exception to Auditor.LogError instead of rethrowing
 * it, and ignores the hardware back button.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    /// <summary>
    /// Home page of Account items
    /// </summary>
    public partial class AccountHome : ContentPage
    {
        public AccountHome()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                Auditor.LogError(ex);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page is not popped.
            return true;
        }
    }
}
