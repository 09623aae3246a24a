using App3.Infrastructure;
using App3.Pages;
using Xamarin.Forms;

namespace App3
{
    /// <summary>
    /// The school-building evaluation app. It starts on the login page; once signed in, MasterPage
    /// becomes the main page and sets Master (its side menu) and Navigator (the pages' stack).
    /// </summary>
    public class App : Application
    {
        public static FlyoutPage Master { get; set; }

        public static NavigationPage Navigator { get; set; }

        public App()
        {
            Resources.Add("Locator", new InstanceLocator());
            MainPage = new LoginPage();
        }
    }
}

// Two view models name App3.OfflineData, but use nothing from it.
namespace App3.OfflineData { }
