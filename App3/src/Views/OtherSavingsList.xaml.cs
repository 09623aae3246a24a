/*
 * Code-behind for a compiled XAML page that builds its layout when constructed and logs, rather
 * than rethrows, any failure.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OtherSavingsList : ContentPage
	{
		public OtherSavingsList ()
		{
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Because the error is swallowed, construction still returns, possibly with a
                // partly built page.
                Auditor.LogError(ex);
            }
        }
	}
}
