using System;
using App3.Helpers;
using Xamarin.Forms;

namespace App3.Views {
    public partial class MedCabDetails : ContentPage {
        public MedCabDetails() {
            try {
                // Builds the page's contents from its XAML markup.
                InitializeComponent();
            } catch (Exception ex) {
                // A load failure is logged rather than rethrown, so the constructor still returns
                // normally.
                Auditor.LogError(ex); 
            }
        }
    }
}
