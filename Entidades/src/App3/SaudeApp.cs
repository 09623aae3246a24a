using App3.Converters;
using App3.Views;
using Xamarin.Forms;

namespace App3
{
    /// <summary>
    /// The health-scheduling app: the resources its pages look up, and the sign-in page first.
    /// </summary>
    public class SaudeApp : Application
    {
        public SaudeApp()
        {
            Resources["VerdeSucesso"] = Color.FromHex("#28A745");
            Resources["InverseBooleanConverter"] = new InverseBooleanConverter();

            MainPage = new NavigationPage(new Login());
        }
    }
}
