using App3.Views;
using Xamarin.Forms;

namespace App3
{
    /// <summary>The student portal: it starts on its login page, which swaps itself for the dashboard.</summary>
    public class PortalApp : Application
    {
        public PortalApp()
        {
            MainPage = new NavigationPage(new LoginPage());
        }
    }
}
