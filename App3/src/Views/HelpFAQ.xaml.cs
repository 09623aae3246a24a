/*
 * Builds a Xamarin.Forms page from its XAML, logging load failures instead of throwing them.
 */
using System;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App3.Helpers;

namespace App3.Views
{
	public partial class HelpFAQ : ContentPage
	{
		public HelpFAQ()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception ex)
			{
				// The page is still constructed afterward, possibly with missing content.
				Auditor.LogError(ex);
			}
		}
	}
}
