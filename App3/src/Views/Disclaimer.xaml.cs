/*
 * Builds the disclaimer page from its compiled XAML, logging any loading exception through Auditor
 * rather than letting it escape the constructor.
 */
using App3.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Disclaimer : ContentPage
    {
        public Disclaimer()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so the page is still created even when its XAML
                // failed to load.
                Auditor.LogError(ex);
            }
        }
    }
}
