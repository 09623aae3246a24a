using System;
using System.IO;
using System.Reflection;
using DeviceStub;
using Microsoft.AspNetCore.Builder;
using TestSupport;
using Xamarin.Forms;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// The student portal on the phone, its school services on a stub server of their own with fresh
    /// state (APP3_SERVER pointed at it), online, on an empty data folder.
    /// </summary>
    public class PortalPhone : IDisposable
    {
        readonly WebApplication _app = StubServerHost.NewApp();

        public StubServer.School School { get; } = new StubServer.School();

        public PortalPhone()
        {
            StubServer.School.Map(_app, School);
            StubServerHost.Use(StubServerHost.Start(_app));
            Environment.SetEnvironmentVariable("APP3_DATA", Directory.CreateTempSubdirectory().FullName);
            Environment.SetEnvironmentVariable("APP3_OFFLINE", null);
        }

        /// <summary>Starts the portal and logs in on its login page, until the screen shows the text.</summary>
        public static Phone SignIn(string email = "ayesha@school.example", string password = "sceptre101", string shows = "Label StudentName: ")
        {
            var phone = Phone.Start("portal");
            phone.Run("type Enter Email " + email);
            phone.Run("type Password " + password);
            See(phone, "tap Log in", shows);
            return phone;
        }

        /// <summary>Runs the command and lets the phone go on until the screen shows the text, which a
        /// server's answer may bring late (at most 15 s); asserts that it does; the screen.</summary>
        public static string See(Phone phone, string command, string text) => Seen(ColegiosPhone.Esperar(phone, text, command), text);

        /// <summary>A page that nothing in the portal opens, pushed on its navigation; See's wait then.</summary>
        public static string Show(Phone phone, Func<Page> page, string text)
        {
            phone.Loop.Run(() => phone.App.MainPage.Navigation.PushAsync(page()));
            phone.Pump();
            return Seen(ColegiosPhone.Esperar(phone, text), text);
        }

        static string Seen(string screen, string text)
        {
            Assert.Contains(text, screen);
            return screen;
        }

        /// <summary>Stops the server, back online; forgets the evaluation app's shared view model, which the portal's login
        /// page made (LoginViewModel), as a new process would for the next app started.</summary>
        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("APP3_OFFLINE", null);
            typeof(ViewModels.MainViewModel).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
