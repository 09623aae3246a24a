/*
 * Code-behind for a content page whose layout comes entirely from its markup.
 */
using Xamarin.Forms;

namespace App3.Views
{
    public partial class AccountSignIn : ContentPage
    {
        public AccountSignIn()
        {
            InitializeComponent();
        }
    }
}
