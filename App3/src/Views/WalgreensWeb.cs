/*
 * Builds a Xamarin.Forms page from its XAML markup, logging instead of throwing any exception
 * raised while loading it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    public partial class WalgreensWeb : ContentPage
    {
        public WalgreensWeb ()
        {
            try {
                InitializeComponent ();
            }
            catch(Exception ex) {
                // The constructor still returns, so callers get the page even if its markup failed
                // to load.
                App3.Helpers.Auditor.LogError (ex);
            }
        }
    }
}
