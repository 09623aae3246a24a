/*
 * Code-behind for a Xamarin.Forms page whose constructor builds its search layout and logs any
 * exception thrown while building it.
 */
using App3.Helpers;
using Prism.Navigation;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchHome : ContentPage
    {
        // The named views of the layout that InitializeComponent (SearchHome.Layout.cs) builds.
        ContentPage Root;
        Xamarin.Forms.SearchBar SearchBar;
        CustomControls.TemplateStackLayout RecentSearches, TopSearches;
        Label NoPharmacyMessage;

        public SearchHome()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so construction still succeeds, and any
                // named views not yet assigned stay null.
                Auditor.LogError(ex);
            }
        }
    }
}
