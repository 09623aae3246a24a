/*
 * Xamarin.Forms content page whose layout is defined in its XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views {
	public partial class WalgreensTransfer : global::Xamarin.Forms.ContentPage {	
		public WalgreensTransfer ()
		{
			// Builds the XAML layout; named elements are null until this runs.
			InitializeComponent ();
		}
	}
}
