/*
 * Builds a compiled Xamarin.Forms page whose constructor loads its markup and logs load failures
 * rather than throwing.
 */
using System;
using App3.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HelpContactUs : ContentPage
	{
		public HelpContactUs ()
		{
			try
			{
				InitializeComponent ();
			}
			catch (Exception ex)
			{
				// The constructor still finishes, so the page may appear without its markup.
				Auditor.LogError(ex);
			}
		}
	}
}
