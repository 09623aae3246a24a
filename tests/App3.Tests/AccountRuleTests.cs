/*
 * Tests account rules against PharmacyServer, whose Api holds server state and the tokens issued.
 * Start launches the app, and Until is given a condition to wait for. Preferences are read after
 * the app has run. The API settings, database rows or preferences file are arranged before Start,
 * because the app acts on them while starting.
 */
using System.IO;
using System.Linq;
using App3.DataAccess.LocalDB;
using Xamarin.Essentials;
using Xunit;
using DbAccount = App3.DataAccess.LocalDB.Account.Account;

namespace App3.Tests
{
    /// <summary>
    /// What the account jobs rest on: the bearer token's refresh, the move of an account left in the database into
    /// preferences, and the server's refusals.
    /// </summary>
    public class AccountRuleTests : PharmacyServer
    {
        [Fact]
        public void AStaleTokenIsReplacedBeforeTheNextCall()
        {
            // A lifetime of -2 minutes makes every token stale from the start.
            Api.State.TokenMinutes = -2;
            var phone = Start();
            Until(phone, () => Api.Tokens.Count > 0);
            Api.State.TokenMinutes = 60;
            // Once the first token exists, the lifetime goes back to 60 and the count is noted, so
            // signing in must issue exactly one more.
            var issued = Api.Tokens.Count;

            phone.Run("tap Sign in");
            phone.Run("type UserNameEntry " + Jane);
            phone.Run("type PasswordEntry " + Password);

            Assert.Contains("*Account*", phone.Run("tap SignInButton"));
            Assert.Equal(issued + 1, Api.Tokens.Count);
        }

        [Fact]
        public void ASignedInAccountLeftInTheDatabaseMovesToPreferencesAndTheOfflineOneStays()
        {
            // The first Start creates the database so that rows can be added. The second Start
            // finds them.
            Start();
            using (var db = new Context())
            {
                db.Accounts.AddRange(new DbAccount { AccountID = 1, UserName = Jane }, new DbAccount { AccountID = -1 });
                db.SaveChanges();
            }

            var phone = Start();

            Assert.Equal((true, 1L, Jane), (Preferences.Get("FW_LoggedIn", false), Preferences.Get("FW_UserId", 0L), Preferences.Get("FW_UserName", "")));
            using (var db = new Context())
                Assert.Equal(new[] { -1L }, db.Accounts.ToList().Select(a => a.AccountID).ToArray());
            phone.Run("tap Account");
            Until(phone, () => phone.Screen().Contains("Label: Jane Doe"));
            Assert.Contains("Label: Jane Doe", phone.Screen());
        }

        [Fact]
        public void WithoutTheAppsTokenSignInFailsAsAWrongPasswordDoes()
        {
            // With no app users the server issues no token, and the app shows the same message as
            // for a wrong password.
            Api.State.AppUsers.Clear();

            var phone = SignIn();

            Assert.Contains("The email or password is not correct.", phone.Screen());
            Assert.Empty(Api.Tokens);
            Assert.False(Preferences.Get("FW_LoggedIn", false));
        }

        [Fact]
        public void AStoredSignInTheServerNoLongerKnowsStaysSignedInWithNothingLoaded()
        {
            Directory.CreateDirectory(Path.Combine(Data, "App3"));
            // The file is written before Start so the app reads it. User 7 is unknown to the
            // server, so the app stays signed in but shows no sync time and saves no pharmacies.
            File.WriteAllText(Path.Combine(Data, "App3", "preferences.json"), "{\"FW_LoggedIn\":true,\"FW_UserId\":7,\"FW_UserName\":\"gone@example.com\"}");

            var phone = Start();
            var screen = phone.Run("tap Account");

            Assert.Contains("AccountHome", screen);
            Assert.DoesNotContain("Last synced", screen);
            Assert.True(Preferences.Get("FW_LoggedIn", false));
            Assert.Empty(AccountTests.SavedPharmacies());
        }
    }
}
