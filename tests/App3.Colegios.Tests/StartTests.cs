/*
 * Starts the colegios app with a fresh data folder and checks that it opens on the login page
 * without errors and creates its local database file in that folder.
 */
using System;
using System.IO;
using DeviceStub;
using Xunit;

namespace App3.Colegios.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheAppStartsOnTheLoginPageWithANewLocalDatabase()
        {
            // Each run gets a new folder, so the database file can only exist if this start
            // created it.
            var data = Path.Combine(Path.GetTempPath(), "App3ColegiosTests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("APP3_DATA", data);

            var phone = Phone.Start("colegios");

            Assert.Equal("LoginPage", phone.CurrentPage.GetType().Name);
            Assert.Contains("Button: Ingresar", phone.Screen());
            Assert.Empty(phone.Errors);
            Assert.True(File.Exists(Path.Combine(data, "ColegiosDB.db3")));
        }
    }
}
