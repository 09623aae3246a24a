/*
 * Code-behind for a content page whose constructor loads its XAML-defined layout, logging rather
 * than propagating any exception raised during loading.
 */
namespace App3.Views {
    using System;
    using Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    using Prism.Mvvm;
    
    
    public partial class AccountPharmacies : global::Xamarin.Forms.ContentPage {

        public AccountPharmacies() {
            try {
                this.InitializeComponent();
            }
            catch (Exception ex) {
                // The exception is not rethrown, so construction still completes and callers
                // receive a page object even when loading failed.
                App3.Helpers.Auditor.LogError(ex);
            }
        }
    }
}
