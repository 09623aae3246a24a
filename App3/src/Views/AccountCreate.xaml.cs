/*
 * Xamarin.Forms page code-behind that loads its XAML layout and logs any load failure.
 */
using App3.Helpers;
using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class AccountCreate : ContentPage
    {
        public AccountCreate()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so construction still completes after logging.
                Auditor.LogError(ex);
            }
        }
    }
}
