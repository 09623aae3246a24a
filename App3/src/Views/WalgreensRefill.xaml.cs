/*
 * Builds a Xamarin.Forms page from its XAML, logging load failures rather than throwing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	public partial class WalgreensRefill : ContentPage
	{
		public WalgreensRefill()
		{
            try
            {
                InitializeComponent();
            }
            catch(Exception ex)
            {
                // Construction still completes here, though some XAML elements may be missing.
                App3.Helpers.Auditor.LogError(ex);
            }
		}
	}
}
