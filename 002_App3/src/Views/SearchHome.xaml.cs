using App3.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchHome : ContentPage
    {
        /// <summary>
        /// Page constructor; a failure while loading the XAML is logged rather than thrown, so the
        /// page still constructs.
        /// </summary>
        public SearchHome()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The page survives, but controls that never loaded may be missing.
                Auditor.LogError(ex);
            }
        }
    }
}
