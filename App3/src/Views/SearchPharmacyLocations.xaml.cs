/*
 * Builds the page's compiled XAML layout when constructed, and logs any failure rather than
 * letting it escape the constructor.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPharmacyLocations : ContentPage
    {
        public SearchPharmacyLocations()
        {
            try
            {
                InitializeComponent();

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the page is still created even if loading its
                // layout failed.
                Auditor.LogError(ex);
            }
        }
    }
}
