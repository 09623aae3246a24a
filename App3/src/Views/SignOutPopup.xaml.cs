/*
 * Builds a popup page from its compiled XAML, logging any exception raised while loading it
 * instead of rethrowing it.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace App3.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutPopup : PopupPage {
        public SignOutPopup() {
            try {
                InitializeComponent();
            }
            catch (Exception ex) {
                // The constructor still returns after this, so the page may lack controls its XAML
                // declares.
                Helpers.Auditor.LogError(ex);
            }
        }
    }
}
