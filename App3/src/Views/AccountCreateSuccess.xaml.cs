/*
 * Compiled XAML page whose constructor loads its UI and logs any load exception.
 */
using System;
using App3.Helpers;
using Xamarin.Forms.Xaml;
namespace App3.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AccountCreateSuccess
	{
		public AccountCreateSuccess()
		{
			try
			{
				InitializeComponent();
			}

			catch (Exception ex)
			{
				// The exception is not rethrown, so the page is still created even if loading
				// fails.
				Auditor.LogError(ex);
			}
		}
	}
}
