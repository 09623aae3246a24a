/*
 * Drives the phone app through a saved pharmacy's refill and transfer forms and checks both the
 * screens it shows and what the pharmacy server records. OpenWalgreens signs in and walks to the
 * chosen form. Each phone.Run command returns the resulting screen as text, which the asserts
 * search. The server's refill and transfer lists are expected to start empty in each test, since
 * Assert.Single and Assert.Empty count every entry. The bottle photo is the file named by the
 * APP3_PHOTO variable, which each test sets or clears before it opens the app.
 */
using System;
using System.IO;
using DeviceStub;
using Xunit;

namespace App3.Tests
{
    /// <summary>
    /// The Walgreens jobs from the saved pharmacies: a refill by Rx number and a transfer with a bottle photo, each through
    /// the token, the landing page the web view posts to and its link back to the app; then what they rest on.
    /// </summary>
    public class WalgreensTests : PharmacyServer
    {
        /// <summary>
        /// Signs in through the base class, then taps Saved Pharmacies, the pharmacy and the item
        /// in that order, so the returned phone rests on the item's form; item must be a tappable
        /// label such as "Refill" or "Transfer".
        /// </summary>
        static Phone OpenWalgreens(string item)
        {
            var phone = SignIn();
            phone.Run("tap Saved Pharmacies");
            phone.Run("tap Walgreens");
            phone.Run("tap " + item);
            return phone;
        }

        [Fact]
        public void ARefillByRxNumberIsRecordedAndTheCallbackShowsItsSuccess()
        {
            var phone = OpenWalgreens("Refill");
            // Checked before any typing: the submit button stays disabled until an Rx number is
            // entered.
            Assert.Contains("Button: Submit refill (disabled)", phone.Screen());
            phone.Run("type RxNumberEntry 1234567");

            // Submitting posts to the landing page, so the screen returned here is the web view
            // rather than an app page.
            var page = phone.Run("tap Submit refill");
            Assert.Contains("WebView WebView: https://services.walgreens.com/mweb5/landing", page);
            Assert.Contains("Your refill of Atorvastatin 20 mg, 30 tablets (Rx 1234567) will be ready", page);
            // Assert.Single fails on zero or several entries, so exactly one refill must be
            // recorded, and its rxNo is the typed number.
            Assert.Equal("1234567", (string)Assert.Single(Walgreens.Refills)["rxNo"]);
            // Done follows the landing page's link back into the app, which opens the finish page
            // for the "Refill" job.
            var finish = phone.Run("tap Done");
            Assert.Contains("WalgreensFinish \"Refill\"", finish);
            Assert.Contains("Label: Your refill was submitted.", finish);
            // StartsWith checks the page path at the head of the screen text: Continue returns to
            // the refill form under the Account tab.
            Assert.StartsWith("== TabPage > NavPage \"Account\" > WalgreensRefill", phone.Run("tap Continue"));
        }

        [Fact]
        public void ATransferWithABottlePhotoIsRecordedAndTheCallbackShowsItsSuccess()
        {
            // The file holds 1500 zero bytes; only its size is checked later, as rxImgBytes.
            var photo = Path.Combine(Data, "bottle.jpg");
            File.WriteAllBytes(photo, new byte[1500]);
            // The app's photo picker reads the file this variable names, so it is set before the
            // app is started.
            Environment.SetEnvironmentVariable("APP3_PHOTO", photo);
            var phone = OpenWalgreens("Transfer");
            // Fills the five transfer fields one by one; the birth date and phone numbers are
            // typed in their display formats.
            foreach (var (entry, text) in new[] { ("FirstNameEntry", "Jane"), ("LastNameEntry", "Doe"), ("BirthDateEntry", "04/12/1980"),
                ("PhoneNumberEntry", "(212) 555-0100"), ("PharmacyPhoneNumberEntry", "312-555-0199") })
                phone.Run($"type {entry} {text}");
            phone.Run("tap Take a photo of the bottle");

            Assert.Contains("Thanks, Jane.", phone.Run("tap Submit transfer"));
            var transfer = Assert.Single(Walgreens.Transfers);
            // The recorded phone numbers keep only digits: "(212) 555-0100" becomes "2125550100"
            // and "312-555-0199" becomes "3125550199". rxImgBytes is the 1500 bytes written above.
            Assert.Equal(("Doe", "2125550100", "3125550199", 1500), ((string)transfer["lname"], (string)transfer["phoneNbr"],
                (string)transfer["pharmacyNbr"], (int)transfer["rxImgBytes"]));
            Assert.Contains("Label: Your transfer was submitted.", phone.Run("tap Done"));
        }

        [Fact]
        public void AnUnknownRxOrOneWithoutRefillsEndsOnTheErrorPageAndNothingIsRecorded()
        {
            var phone = OpenWalgreens("Refill");
            phone.Run("type RxNumberEntry 999");
            // The first attempt uses an Rx number the server does not know, and the landing page
            // says so.
            Assert.Contains("We could not find Rx 999.", phone.Run("tap Submit refill"));
            // Going back to the app and then Continue reopens the refill form in the same session
            // for a second attempt.
            phone.Run("tap Back to the app");
            phone.Run("tap Continue");
            phone.Run("type RxNumberEntry 7654321");
            Assert.Contains("Rx 7654321 has no refills left.", phone.Run("tap Submit refill"));

            // The back link from a failed refill leads to the finish page in its error state.
            var finish = phone.Run("tap Back to the app");
            Assert.Contains("Label: Error", finish);
            Assert.Contains("Label: The refill could not be completed.", finish);
            // Neither failed attempt leaves a refill behind.
            Assert.Empty(Walgreens.Refills);
        }

        [Fact]
        public void WithoutAPhotoTheTransferCannotBeSent()
        {
            // Clearing the variable leaves the picker with no photo, even if an earlier test in
            // the process set one.
            Environment.SetEnvironmentVariable("APP3_PHOTO", null);
            var phone = OpenWalgreens("Transfer");
            // All other fields get the same digit string, so the missing photo is the only reason
            // left for the button to stay disabled.
            foreach (var entry in new[] { "FirstNameEntry", "LastNameEntry", "PhoneNumberEntry", "PharmacyPhoneNumberEntry" })
                phone.Run($"type {entry} 5551234567");
            phone.Run("type BirthDateEntry 01/02/1990");

            // Tapping the photo button with no file keeps submit disabled.
            Assert.Contains("Button: Submit transfer (disabled)", phone.Run("tap Take a photo of the bottle"));
        }
    }
}
