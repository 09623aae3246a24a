using System;
using System.IO;
using DeviceStub;
using TestSupport;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace App3.Tests
{
    public class StartTests
    {
        /// <summary>Starts the pharmacy app as the phone does, on an empty data folder of its own.</summary>
        static Phone Start()
        {
            StubServerHost.UseStub();
            return Phone.Start("pharmacy");
        }

        static Page AccountTab(Phone phone) => ((NavigationPage)((TabbedPage)phone.App.MainPage).Children[2]).RootPage;

        public StartTests() => Environment.SetEnvironmentVariable("APP3_DATA", Directory.CreateTempSubdirectory().FullName);

        [Fact]
        public void AFreshInstallOpensOnTheCabinetWithTheSignInTab()
        {
            var phone = Start();

            Assert.Contains("[tabs] *My Card* | Search | Sign in", phone.Screen());
            Assert.IsType<Views.AccountSignIn>(AccountTab(phone));
        }

        [Fact]
        public void AStoredSignedInAccountOpensWithTheAccountTab()
        {
            Start();
            Preferences.Set("FW_LoggedIn", true);

            var phone = Start();

            Assert.Contains("[tabs] *My Card* | Search | Account", phone.Screen());
            Assert.IsType<Views.AccountHome>(AccountTab(phone));
            Assert.Contains("*Account*", phone.Run("tap Account"));
        }
    }
}
