/*
 * Builds the Terms page from its compiled XAML, logging any exception from that step instead of
 * letting construction fail.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App3.Helpers;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Terms : ContentPage
    {
        public Terms()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The constructor still returns a page after this, even if its XAML setup stopped
                // partway.
                Auditor.LogError(ex);
            }
        }
    }
}
