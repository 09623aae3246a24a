using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using DeviceStub;
using Microsoft.AspNetCore.Builder;
using TestSupport;
using Xamarin.Forms;

namespace App3.Tests
{
    /// <summary>
    /// For each test: the stub server's partner services and the app's own API and Walgreens with fresh state, APP3_SERVER pointed
    /// at them, and an empty folder for the phone's data (APP3_DATA); the phone has no position (APP3_LOCATION). The seeded
    /// account is jane@example.com.
    /// </summary>
    public class PharmacyServer : IDisposable
    {
        public const string Jane = "jane@example.com", Password = "Secret123";

        readonly WebApplication _app = StubServerHost.NewApp();

        public StubServer.PharmacyApi Api { get; } = new StubServer.PharmacyApi();
        public StubServer.Walgreens Walgreens { get; } = new StubServer.Walgreens();
        public string Data { get; } = Directory.CreateTempSubdirectory().FullName;

        public PharmacyServer()
        {
            StubServer.ZalviDor.Map(_app, new StubServer.ZalviDor());
            StubServer.PharmacyApi.Map(_app, Api);
            StubServer.Walgreens.Map(_app, Walgreens);
            StubServerHost.Use(StubServerHost.Start(_app));
            Environment.SetEnvironmentVariable("APP3_DATA", Data);
            Environment.SetEnvironmentVariable("APP3_LOCATION", null);
        }

        /// <summary>The seeded account as the server holds it.</summary>
        public JsonObject Account(string user = Jane) => Api.State.Accounts.First(a => (string)a.Account["UserName"] == user).Account;

        public static Phone Start() => Phone.Start("pharmacy");

        /// <summary>The root page of the third tab, the account or sign-in tab.</summary>
        public static Page AccountTab(Phone phone) => ((NavigationPage)((TabbedPage)phone.App.MainPage).Children[2]).RootPage;

        /// <summary>Starts the app and signs in on the sign-in tab as a user does.</summary>
        public static Phone SignIn(string user = Jane, string password = Password)
        {
            var phone = Start();
            phone.Run("tap Sign in");
            phone.Run("type UserNameEntry " + user);
            phone.Run("type PasswordEntry " + password);
            phone.Run("tap SignInButton");
            return phone;
        }

        /// <summary>Lets the phone run until the condition holds (background syncs), at most ten seconds.</summary>
        public static void Until(Phone phone, Func<bool> condition)
        {
            for (var start = DateTime.Now; !condition() && DateTime.Now - start < TimeSpan.FromSeconds(10);)
                phone.Pump();
        }

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }
}
