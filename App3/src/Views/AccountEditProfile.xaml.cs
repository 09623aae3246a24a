/*
 * Xamarin.Forms page whose constructor loads its XAML layout, logging any load error instead of
 * throwing it.
 */
using Xamarin.Forms;

namespace App3.Views
{
    public partial class AccountEditProfile : ContentPage
    {
        public AccountEditProfile()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // Since the exception is not rethrown, the page still gets created but may lack
                // some or all of its controls.
                App3.Helpers.Auditor.LogError(ex);
            }                           
        }
      
    }
}
