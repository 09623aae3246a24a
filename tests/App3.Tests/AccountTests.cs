/*
 * Drives the app's account screens on a simulated phone by text commands and checks the result in
 * four places: the screen text, the Xamarin.Essentials preferences, the local Context database and
 * the server's account records. Each test starts from Start or SignIn, sends tap, type and back
 * commands through Phone.Run, and reads the screen from what Run returns or from Screen.
 * SavedPharmacies is public and static because CabinetTests also uses it, to check that a chosen
 * pharmacy reached the local store.
 */
using System.IO;
using System.Linq;
using App3.DataAccess.LocalDB;
using DeviceStub;
using Xamarin.Essentials;
using Xunit;

namespace App3.Tests
{
    /// <summary>
    /// The account jobs, each from the app's start on the phone, checked on the server, the preferences, the local
    /// database and the screen.
    /// </summary>
    public class AccountTests : PharmacyServer
    {
        /// <summary>
        /// Returns the NABP of every pharmacy row in the local database. An empty array means no
        /// pharmacy is stored, which is the case after sign-out.
        /// </summary>
        public static string[] SavedPharmacies()
        {
            // A new Context is opened and disposed on each call, so nothing is held open between
            // reads.
            using (var db = new Context())
                return db.Pharmacies.ToList().Select(p => p.NABP).ToArray();
        }

        /// <summary>Fills the sign-up form for Ann Lee at 60601 and sends it.</summary>
        static string CreateAccount(Phone phone, string email)
        {
            // Each tuple pairs an entry name with the text typed into it. Both password fields get
            // the same value so the confirmation matches, and only the email varies between
            // callers.
            foreach (var (entry, text) in new[] { ("FirstNameEntry", "Ann"), ("LastNameEntry", "Lee"), ("EmailEntry", email), ("ZipCodeEntry", "60601"),
                ("PasswordEntry", "Abcdefg1"), ("ConfirmPasswordEntry", "Abcdefg1") })
                phone.Run($"type {entry} {text}");
            // The screen text after the tap is returned, so a caller can look for either the
            // refusal message or the success page.
            return phone.Run("tap Create Account");
        }

        static Phone SignUp()
        {
            var phone = Start();
            phone.Run("tap Sign in");
            phone.Run("tap Create a new account");
            CreateAccount(phone, "ann@example.com");
            return phone;
        }

        [Fact]
        public void AFreshInstallOpensOnTheCabinetWithTheSignInTab()
        {
            var phone = Start();

            // The starred name marks the selected tab. A fresh install selects My Card and labels
            // the last tab Sign in.
            Assert.Contains("[tabs] *My Card* | Search | Sign in", phone.Screen());
            Assert.IsType<Views.AccountSignIn>(AccountTab(phone));
        }

        [Fact]
        public void AStoredSignInOpensWithTheAccountTabAndRestoresTheAccountFromTheServer()
        {
            // The preferences file is written before Start, so the app launches in a signed-in
            // state. The directory is created first because File.WriteAllText does not create one.
            Directory.CreateDirectory(Path.Combine(Data, "App3"));
            // Only the flag, user id 1 and Jane's email are stored, with no password, so the
            // account details shown later must be fetched rather than typed in.
            File.WriteAllText(Path.Combine(Data, "App3", "preferences.json"), "{\"FW_LoggedIn\":true,\"FW_UserId\":1,\"FW_UserName\":\"jane@example.com\"}");

            var phone = Start();

            // With the stored flag, the last tab reads Account instead of Sign in.
            Assert.Contains("[tabs] *My Card* | Search | Account", phone.Screen());
            phone.Run("tap Account");
            // The name is waited for rather than asserted at once, because the restore may finish
            // after the tap returns.
            Until(phone, () => phone.Screen().Contains("Label: Jane Doe"));
            Assert.Contains("Label: Last synced", phone.Screen());
            // Restoring the account also brings its prescription's pharmacy into the local
            // database.
            Assert.Equal(new[] { "3398765" }, SavedPharmacies());
        }

        [Fact]
        public void AWrongPasswordShowsTheMessageAndTheRightOneOpensTheAccount()
        {
            // SignIn is given a wrong password here, which leaves the phone on the sign-in form
            // showing the message.
            var phone = SignIn(Jane, "Wrong123");

            Assert.Contains("The email or password is not correct.", phone.Screen());
            // A refused sign-in must leave the flag unset.
            Assert.False(Preferences.Get("FW_LoggedIn", false));
            // Only the password is retyped; the email that SignIn typed stays in its entry.
            phone.Run("type PasswordEntry " + Password);
            var screen = phone.Run("tap SignInButton");

            Assert.Contains("[tabs] My Card | Search | *Account*", screen);
            Assert.Contains("Label: Jane Doe", screen);
            // The flag and Jane's user id 1 are compared as one pair. The long default keeps the
            // value read for FW_UserId a long.
            Assert.Equal((true, 1L), (Preferences.Get("FW_LoggedIn", false), Preferences.Get("FW_UserId", 0L)));
            Assert.Equal(new[] { "3398765" }, SavedPharmacies());
        }

        [Fact]
        public void SignUpRefusesAUsedEmailAndCreatesAndSignsInANewOne()
        {
            var phone = Start();
            phone.Run("tap Sign in");
            phone.Run("tap Create a new account");

            // Jane's email is already registered, so the first attempt is refused.
            Assert.Contains("An account with this email already exists.", CreateAccount(phone, Jane));
            // Only the email changes; the other fields keep what CreateAccount typed.
            phone.Run("type EmailEntry ann@example.com");
            var screen = phone.Run("tap Create Account");

            Assert.Contains("AccountCreateSuccess", screen);
            // The server account for the new email holds the typed first name in its first person
            // and the zip in that person's first address.
            Assert.Equal(("Ann", "60601"), ((string)Account("ann@example.com")["People"][0]["FirstName"], (string)Account("ann@example.com")["People"][0]["Addresses"][0]["ZipCode"]));
            // The newest server account is the one just created, and it keeps the typed password.
            Assert.Equal("Abcdefg1", Api.State.Accounts.Last().Password);
            Assert.Equal("ann@example.com", Preferences.Get("FW_UserName", ""));
        }

        [Fact]
        public void AfterSignUpTheHelpAndTutorialOpenAndMyAccountShowsTheAccountTab()
        {
            var phone = SignUp();

            // Each help link pushes a page, and back returns to the success page before the next
            // tap.
            Assert.Contains("HelpTutorial", phone.Run("tap Take the tutorial"));
            phone.Run("back");
            Assert.Contains("HelpHowItWorks", phone.Run("tap Learn how the app works"));
            phone.Run("back");
            var screen = phone.Run("tap View my account");

            // View my account lands on the account home inside the Account navigation page of the
            // tab page.
            Assert.StartsWith("== TabPage > NavPage \"Account\" > AccountHome", screen);
            Assert.Contains("Label: Ann Lee", screen);
        }

        [Fact]
        public void AForgottenPasswordIsResetByMailAndTheSignInTabSaysSo()
        {
            var phone = Start();
            phone.Run("tap Sign in");
            phone.Run("tap Reset password");
            phone.Run("type EmailEntry " + Jane);

            // The same button label both opens the reset form and sends it.
            Assert.Contains("Check your e-mail to reset your password.", phone.Run("tap Reset password"));
            var mail = Assert.Single(Api.Mails);
            Assert.Equal(Jane, mail.To);
            phone.Run("type UserNameEntry " + Jane);
            // The last space-separated word of the mail's text is typed as the password, so the
            // mail must end with the new password.
            phone.Run("type PasswordEntry " + mail.Text.Split(' ').Last());
            Assert.Contains("*Account*", phone.Run("tap SignInButton"));
        }

        [Fact]
        public void TheProfilePartnerCodeDefaultLocationNotificationsAndRemindersAreSaved()
        {
            var phone = SignIn();
            phone.Run("tap Edit profile");
            phone.Run("type City Brooklyn");

            // An unknown partner code shows the message and disables Update, so the form can't be
            // saved until the code is valid.
            var refused = phone.Run("type PartnerCodeEntry nosuch");
            Assert.Contains("This partner code is not valid.", refused);
            Assert.Contains("Button SaveButton: Update (disabled)", refused);
            phone.Run("type PartnerCodeEntry CityMeds");
            // Picking Another ZIP code shows the zip entry that is typed into next. The server
            // stores this choice as LocationChoiceID 3.
            phone.Run("pick DefaultLocation Another ZIP code");
            phone.Run("type DefaultZipEntry 60601");
            // Turning notifications on registers the device with the server. Turning reminders on
            // sets EnabledGeofence in the FW.Geofence preferences.
            phone.Run("tap NotificationsSwitch");
            phone.Run("tap RemindersSwitch");
            Assert.Contains("AccountHome", phone.Run("tap SaveButton"));

            // Saving returns to the account home at once, so the test waits until both the partner
            // code and a device registration reach the server.
            Until(phone, () => (string)Account()["PartnerCode"] == "CityMeds" && Api.Devices.Count > 0);
            var account = Account();
            Assert.Equal(("Brooklyn", 3, "60601"), ((string)account["People"][0]["Addresses"][0]["City"], (int)account["LocationChoiceID"], (string)account["AccountSearchZip"]));
            Assert.True(Microsoft.AppCenter.Push.Push.IsEnabledAsync().Result);
            // The single registered device carries the account's id.
            Assert.Equal((long)account["AccountID"], (long)Assert.Single(Api.Devices)["AccountId"]);
            Assert.True(Preferences.Get("EnabledGeofence", false, "FW.Geofence"));

            // Turning notifications off again from the profile removes the device registration.
            phone.Run("tap Edit profile");
            phone.Run("tap NotificationsSwitch");
            Until(phone, () => Api.Devices.Count == 0);
            Assert.Empty(Api.Devices);
        }

        [Fact]
        public void SigningOutClearsTheLocalDataAndShowsTheSignInTab()
        {
            var phone = SignIn();
            // The first tap opens a confirmation, and the second, in lower case, confirms it.
            phone.Run("tap Sign Out");

            var screen = phone.Run("tap Sign out");

            Assert.Contains("[tabs] My Card | Search | *Sign in*", screen);
            Assert.Contains("You have been signed out.", screen);
            // Signing out resets the user id to its default of 0 and empties the local pharmacy
            // table.
            Assert.Equal(0L, Preferences.Get("FW_UserId", 0L));
            Assert.Empty(SavedPharmacies());
        }
    }
}
