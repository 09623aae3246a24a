/*
 * Builds the privacy policy page from its XAML, passing any exception from loading to
 * Auditor.LogError instead of letting it escape the constructor.
 */
using System;

using Xamarin.Forms;
using Xamarin.Essentials;

using Prism.Behaviors;
using Prism.Mvvm;

using App3.Helpers;

namespace App3.Views
{
    public partial class PrivacyPolicy : ContentPage
    {
        public PrivacyPolicy()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exc)
            {
                // The exception is swallowed, so the caller still gets the page even if its XAML
                // content was not fully built.
                Auditor.LogError(exc);
            }
        }
    }
}
