/*
 * Builds the page from its compiled XAML, and hands any exception thrown while loading to
 * Auditor.LogError so the constructor does not throw.
 */
using App3.Helpers;
using System;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpFeedbackForm : ContentPage
    {
        public HelpFeedbackForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Nothing is rethrown here, so the page is still created even if its XAML content
                // failed to load.
                Auditor.LogError(ex);
            }
        }
    }
}
