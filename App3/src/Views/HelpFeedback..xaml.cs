/*
 * Builds the page's compiled XAML components; any failure goes to Auditor.LogError and is not
 * rethrown, so construction still completes.
 */
using System;
using App3.Helpers;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpFeedback
    {
        public HelpFeedback()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }
    }
}
