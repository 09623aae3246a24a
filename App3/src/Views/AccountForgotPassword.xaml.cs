/*
 * Builds the forgot-password page from its XAML, logging any exception raised while loading it
 * instead of letting the constructor throw.
 */
using App3.Helpers;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class AccountForgotPassword : ContentPage
    {
        public AccountForgotPassword()
        {

            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex) { Auditor.LogError(ex); };

        }

    }
}
