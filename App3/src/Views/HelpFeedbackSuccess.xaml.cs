/*
 * Code-behind for a Xamarin.Forms page whose content comes only from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class HelpFeedbackSuccess : ContentPage
    {
		public HelpFeedbackSuccess ()
		{
		    // Builds the XAML-declared content; without it the page stays empty.
		    InitializeComponent ();
		}
	}
}
