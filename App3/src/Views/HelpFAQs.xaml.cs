/*
 * Code-behind for a XAML page that loads its markup during construction and passes any load
 * exception to Auditor.LogError rather than rethrowing it.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpFAQs : ContentPage
    {
        public HelpFAQs()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Construction still completes after a failure, so controls declared in the XAML
                // may be left unset.
                Auditor.LogError(ex);
            }
        }
    }
}
