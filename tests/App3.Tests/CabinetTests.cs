/*
 * Exercises the medicine cabinet on the simulated phone: the savings card, the wallet pass, prices
 * for saved drugs, the details page and its edits, changing pharmacy, moving a drug between active
 * and past, the maps link and pharmacy reminders. Tests start from SignIn or from Details, which
 * opens Jane's one prescription from the cabinet. They check the server's JSON through Script, the
 * cabinet view model through CabinetOf, platform services resolved from the Prism container
 * through Service, and local tables through Context. Details and CabinetOf are public and static
 * because the search tests reuse them.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using App3.DataAccess.LocalDB;
using App3.Interfaces;
using App3.ViewModels;
using DeviceStub;
using Prism.Ioc;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace App3.Tests
{
    /// <summary>
    /// The medicine-cabinet jobs, each from the app's start on the phone, checked on the server, the local database,
    /// the phone's wallet, regions and opened links, and the screen. Jane's one prescription is Atorvastatin 10mg x 30
    /// at the CVS of 8th Ave; her zip is 10001.
    /// </summary>
    public class CabinetTests : PharmacyServer
    {
        /// <summary>Jane's prescription as the server holds it.</summary>
        JsonNode Script => Account()["People"][0]["Prescriptions"][0];

        /// <summary>
        /// Resolves a service from the app's Prism container, which lets a test reach the platform
        /// implementation behind an interface. The cast throws InvalidCastException if phone.App is
        /// not a PrismApplication.
        /// </summary>
        public static T Service<T>(Phone phone) => ((Prism.PrismApplication)phone.App).Container.Resolve<T>();

        /// <summary>The view model of the cabinet, the first tab, whether it shows or not.</summary>
        public static MedCabHomeViewModel CabinetOf(Phone phone) =>
            (MedCabHomeViewModel)((NavigationPage)((TabbedPage)phone.App.MainPage).Children[0]).RootPage.BindingContext;

        /// <summary>Signs in and opens the drug's details from the cabinet.</summary>
        public static Phone Details()
        {
            var phone = SignIn();
            // Sign-in ends on the Account tab, so My Card is tapped to reach the cabinet before
            // the drug is opened.
            phone.Run("tap My Card");
            phone.Run("tap Atorvastatin Calcium");
            return phone;
        }

        [Fact]
        public void TheSavingsCardComesFromTheContactServiceAndIsKeptOnceSignedIn()
        {
            // Signed out, the card shows FW followed by eight digits, and nothing is cached
            // locally yet.
            Assert.Matches("Label: FW\\d{8}", Start().Screen());
            using (var db = new Context())
                Assert.Empty(db.CardCache.ToList());

            // After sign-in, the card comes from the contact service and is cached. The screen
            // must show the cached member number after the 610194 and ID labels.
            var screen = SignIn().Run("tap My Card");

            string member;
            using (var db = new Context())
                member = db.CardCache.Single().MemberNumber;
            Assert.Contains("Label: 610194\nLabel: ID\nLabel: " + member + "\n", screen);
            // Starting again shows the cached member number.
            Assert.Contains("Label: " + member, Start().Screen());
        }

        [Fact]
        public void TheWalletButtonAddsTheCardsPassThenOpensTheWallet()
        {
            var phone = SignIn();
            phone.Run("tap My Card");

            // Leaving the tab and returning renders My Card again, and after that the add-pass
            // button is gone.
            phone.Run("tap PassBtn");
            phone.Run("tap Search");
            var screen = phone.Run("tap My Card");

            Assert.True(Service<IPassKitSupport>(phone).HasCardPass());
            Assert.DoesNotContain("PassBtn", screen);
            // Once the pass exists, the wallet button opens a shoebox link.
            Assert.Contains("Opened: shoebox:///", phone.Run("tap Open in Wallet"));
        }

        [Fact]
        public void TheCabinetPricesEachActiveDrugAtItsPharmacyAndNearTheZip()
        {
            var screen = SignIn().Run("tap My Card");

            // The cabinet holds one prescription. It is priced at its saved pharmacy, 8.10 at CVS,
            // and at the lowest nearby pharmacy, 7.70 at Rite Aid.
            var script = Assert.Single(CabinetOf(Phone.Current).MyPrescriptions);
            Assert.Equal((8.10m, "CVS Pharmacy", 7.70m, "Rite Aid"), (script.Price, script.PharmacyName, script.LowestPrice, script.LowestPharmacyName));
            Assert.Contains("Label: Atorvastatin Calcium", screen);
        }

        [Fact]
        public void ADrugsDetailsShowItsPricesAndCoupons()
        {
            var phone = Details();
            var screen = phone.Screen();

            Assert.Contains("MedCabDetails \"Atorvastatin Calcium\"", screen);
            // The saved pharmacy's price and address, the lowest pharmacy's price and address, and
            // the coupon count must all appear.
            foreach (var text in new[] { "8.10", "500 8th Ave Suite 2, New York, NY 10018", "7.70", "77 River St, Hoboken, NJ 07030", "Button: 1 coupons available" })
                Assert.Contains(text, screen);
            // Tapping the coupon count lists the coupon's title and its text.
            Assert.Contains("Label: Statin saver\nLabel: $5 off a 90-day supply", phone.Run("tap 1 coupons available"));
        }

        [Fact]
        public void EditingADrugSavesItsNewStrengthAndQuantityAndRepricesIt()
        {
            var phone = Details();
            phone.Run("tap Edit");
            // Picking 20mg makes the server store a different NDC for the prescription.
            phone.Run("pick Strength 20mg");
            phone.Run("pick Quantity 90");

            var screen = phone.Run("tap Update");

            Assert.Contains("Label detail: tablet | 20mg | 90 qty", screen);
            // 32.40 is the new price shown for 20mg x 90.
            Assert.Contains("32.40", screen);
            // The server is waited on for the new NDC before the quantity is read from the same
            // record.
            Until(phone, () => (string)Script["Ndc"] == "60505258009");
            Assert.Equal(90m, (decimal)Script["Quantity"]);
        }

        [Fact]
        public void ChoosingAnotherPharmacySavesItAndPricesTheDrugThere()
        {
            var phone = Details();
            phone.Run("tap Choose a pharmacy location");
            // Tapping the current location label opens the editor, where another zip is searched.
            phone.Run("tap Near 10001");
            phone.Run("type ZipCodeEntry 07302");
            phone.Run("tap SearchButton");
            // The pharmacy is chosen by its street address in the results.
            phone.Run("tap 10 Broad St");

            var screen = phone.Run("tap Add a location");

            Assert.Contains("10 Broad St, Elizabeth, NJ 07201", screen);
            Assert.Contains("7.94", screen);
            // The new pharmacy's NABP reaches both the server's record and the local pharmacy
            // table that AccountTests.SavedPharmacies reads.
            Until(phone, () => (string)Script["Nabp"] == "3130002");
            Assert.Equal("Elizabeth", (string)Script["Pharmacy"]["City"]);
            Assert.Contains("3130002", AccountTests.SavedPharmacies());
        }

        [Fact]
        public void TheSearchLocationRefusesABadZipAndTakesThePhonesPositionAsTheDefault()
        {
            // The position is set through APP3_LOCATION before Details starts the app. An
            // environment variable stays set for the rest of the process.
            Environment.SetEnvironmentVariable("APP3_LOCATION", "41.8858,-87.6229");
            var phone = Details();
            phone.Run("tap Choose a pharmacy location");
            phone.Run("tap Near 10001");

            // A three-digit zip keeps Search disabled.
            Assert.Contains("Button SearchButton: Search (disabled)", phone.Run("type ZipCodeEntry 123"));
            // The default box is ticked before the current position is chosen, so the choice is
            // saved to the account.
            phone.Run("tap Make this my default location");
            Assert.Contains("Near current location", phone.Run("tap Use current location"));
            phone.Run("tap icon/close.png");
            phone.Run("back");

            // Current location is stored as LocationChoiceID 1, against 3 for another zip in the
            // profile test. The lowest price is then found near the phone's position: 6.48 at
            // Costco.
            Until(phone, () => (int)Account()["LocationChoiceID"] == 1);
            var script = Assert.Single(CabinetOf(phone).MyPrescriptions);
            Assert.Equal((6.48m, "Costco Pharmacy"), (script.LowestPrice, script.LowestPharmacyName));
        }

        [Fact]
        public void MovingADrugToPastFromItsDetailsTakesItOutOfTheCabinet()
        {
            var phone = Details();

            // The first tap asks for confirmation, naming the drug, form and strength. The second
            // tap, on the dialog's button with the same label, confirms it.
            Assert.Contains("Stop taking Atorvastatin Calcium tablet 10mg?", phone.Run("tap Move to past"));
            var screen = phone.Run("tap Move to past");

            Assert.Contains("MedCabHome", screen);
            Assert.Contains("You have not added any medications yet.", screen);
            // The server marks the prescription inactive and sets RemovedOn. Only the date part is
            // compared with today.
            Until(phone, () => !(bool)Script["IsActive"]);
            Assert.Equal(DateTime.Today, ((DateTime)Script["RemovedOn"]).Date);
        }

        [Fact]
        public void TheHistoryMovesADrugToPastAndBackAndOpensIt()
        {
            var phone = SignIn();
            phone.Run("tap Medication History");
            phone.Run("tap Atorvastatin Calcium");

            // The confirmation from the history is worded differently from the one on the details
            // page.
            Assert.Contains("Move Atorvastatin Calcium tablet 10mg to past medications?", phone.Run("tap Move to past"));
            phone.Run("tap Move to past");
            Until(phone, () => !(bool)Script["IsActive"]);
            // Past and Active switch between the history lists. The drug is opened from each list
            // in turn, first to move it back and then to reach Go to drug.
            phone.Run("tap Past");
            phone.Run("tap Atorvastatin Calcium");
            phone.Run("tap Move to active");
            Until(phone, () => (bool)Script["IsActive"]);
            phone.Run("tap Active");
            phone.Run("tap Atorvastatin Calcium");

            Assert.Contains("MedCabDetails \"Atorvastatin Calcium\"", phone.Run("tap Go to drug"));
        }

        [Fact]
        public void APastDrugIsDeletedForGood()
        {
            // Writing IsActive false into the server's record before sign-in puts the drug in the
            // past list.
            Script["IsActive"] = false;
            var phone = SignIn();
            phone.Run("tap Medication History");
            phone.Run("tap Past");
            phone.Run("tap Atorvastatin Calcium");

            Assert.Contains("Delete Atorvastatin Calcium tablet 10mg forever?", phone.Run("tap Delete forever"));
            var screen = phone.Run("tap Delete forever");

            Assert.DoesNotContain("Atorvastatin", screen);
            // Deleting empties the prescriptions array on the server.
            Until(phone, () => Account()["People"][0]["Prescriptions"].AsArray().Count == 0);
            Assert.Empty(Account()["People"][0]["Prescriptions"].AsArray());
        }

        [Fact]
        public void DirectionsOpenTheMapsAtTheSavedPharmacy()
        {
            // Directions open a geo link at the saved pharmacy's coordinates, in driving mode.
            Assert.Contains("Opened: geo:40.7527,-73.9932?q=40.7527,-73.9932&mode=driving", Details().Run("tap Choose Pharmacy"));
        }

        [Fact]
        public void AReminderMonitorsThePharmacyAndReportsTheArrivalThere()
        {
            var phone = Details();
            // Reminders are turned on in the profile first, and closing the profile returns to the
            // details.
            phone.Run("tap Edit profile");
            phone.Run("tap RemindersSwitch");
            phone.Run("tap icon/close.png");

            phone.Run("tap RemindSwitch");

            // The geofence service is the test platform's Regions. Its Monitored maps the
            // pharmacy's NABP to its coordinates and 100.
            var regions = (PharmacyPlatform.Regions)Service<ICustomGeofence>(phone);
            Assert.Equal((40.7527, -73.9932, 100d), regions.Monitored["3398765"]);
            // A position right beside the pharmacy reports it, and one a little farther north
            // reports none.
            Assert.Equal(new[] { "3398765" }, regions.Arrive(40.7530, -73.9930));
            Assert.Empty(regions.Arrive(40.7560, -73.9932));
            phone.Run("tap RemindSwitch");
            // Switching off stops monitoring.
            Assert.Empty(regions.Monitored);

            // turned off, it reads off when the details open again, and on again keeps one row
            phone.Run("back");
            Assert.Contains("Switch RemindSwitch: off", phone.Run("tap Atorvastatin Calcium"));
            phone.Run("tap RemindSwitch");
            // Switching on again leaves one GeofenceDetails row, not one row per switch.
            using (var db = new Context())
                Assert.Single(db.GeofenceDetails.ToList());
        }

        [Fact]
        public void SavedPharmaciesListTheActiveDrugsPharmaciesWithTheirDrugsAndReminders()
        {
            // Setting the reminders preference directly takes the place of the profile step used
            // in the previous test.
            Preferences.Set("EnabledGeofence", true, "FW.Geofence");
            var phone = SignIn();

            var screen = phone.Run("tap Saved Pharmacies");

            Assert.Contains("Label: CVS Pharmacy\nLabel: 500 8th Ave", screen);
            Assert.Contains("Label: Drugs saved here:\nLabel: Atorvastatin Calcium", screen);
            phone.Run("tap RemindSwitch");
            // The switch on the saved-pharmacy list monitors the same NABP as the one on the
            // details page.
            Assert.Contains("3398765", ((PharmacyPlatform.Regions)Service<ICustomGeofence>(phone)).Monitored.Keys);
        }
    }
}
