/*
 * Each test starts the pharmacy app fresh and drives it with phone.Run, which returns the screen
 * as text. Search is the shared first step: open the search tab, type the text, then tap the bar
 * to submit. Where a job saves something, the test waits with Until for the background sync and
 * then reads Jane's account from the stub server, through ScriptOf or Account.
 */
using System.Linq;
using System.Text.Json.Nodes;
using App3.DataAccess.LocalDB;
using DeviceStub;
using Xunit;
using static App3.Tests.CabinetTests;

namespace App3.Tests
{
    /// <summary>
    /// The search jobs, each from the app's start on the phone, checked on the server, the local database, the links
    /// opened and the screen. Jane's zip is 10001, where Metformin 500mg x 60 costs 4.32 at the CVS of 8th Ave.
    /// </summary>
    public class SearchTests : PharmacyServer
    {
        /// <summary>
        /// ScriptOf matches the server's prescriptions on this NDC. AddMetformin in
        /// CabinetRuleTests gives Jane's second drug the same code.
        /// </summary>
        public const string Metformin = "00093104801";

        /// <summary>Jane's prescription of the NDC as the server holds it, or null.</summary>
        public JsonNode ScriptOf(string ndc) => Account()["People"][0]["Prescriptions"].AsArray().FirstOrDefault(p => (string)p["Ndc"] == ndc);

        /// <summary>On the search tab, types the name and presses the search key.</summary>
        public static string Search(Phone phone, string name)
        {
            phone.Run("tap Search");
            phone.Run("type SearchBar " + name);
            // Tapping the bar stands for the search key. Signed out with no phone position, the
            // screen returned is the location popup.
            return phone.Run("tap SearchBar");
        }

        [Fact]
        public void ADrugsPricesNearTheZipComeWithItsCouponsAndTheSearchIsKeptWithTheAccount()
        {
            var phone = SignIn();
            phone.Run("tap Search");
            // The text "ator&x" must not list the drug, while "ator" lists exactly one entry, so
            // the list follows each text typed.
            Assert.DoesNotContain("- Atorvastatin Calcium", phone.Run("type SearchBar ator&x"));
            Assert.Contains("List (1):\n  - Atorvastatin Calcium\n", phone.Run("type SearchBar ator"));

            var screen = phone.Run("tap Atorvastatin Calcium");

            Assert.Contains("Label name: Atorvastatin Calcium (generic)\nLabel detail: tablet | 10mg | 30 qty", screen);
            Assert.Contains("  - Near 10001\n  - $8.10 | CVS Pharmacy | 0.25 mi\n", screen);
            Assert.Contains("  - $7.70 | Lowest price | Rite Aid | 1.95 mi\n", screen);
            Assert.Contains("Opened: https://coupons.example/atorvastatin", phone.Run("tap Statin saver"));
            // Recent searches reach the server in the background, so the test pumps the phone
            // until the account holds two of them. Until gives up after ten seconds, and the
            // assert below then fails.
            Until(phone, () => Account()["RecentSearches"].AsArray().Count == 2);
            Assert.Contains("Label: Recent Searches\nLabel: Atorvastatin Calcium\nLabel: Lipitor\nLabel: Top Searches\nLabel: Lipitor\nLabel: Atorvastatin Calcium\n",
                phone.Run("type SearchBar"));
        }

        [Fact]
        public void SignedOutASearchIsKeptOnThePhoneAndListedAmongTheRecentOnes()
        {
            var phone = Start();
            Assert.Contains("popup EditLocationPopupPage", Search(phone, "Metformin"));
            phone.Run("type ZipCodeEntry 10001");

            Assert.Contains("$4.32 | CVS Pharmacy", phone.Run("tap SearchButton"));
            Assert.Contains("Label: Recent Searches\nLabel: Metformin HCl\n", phone.Run("type SearchBar"));
            // A search made while signed out is stored locally with AccountId -1, and the server's
            // list still has a single entry.
            using (var db = new Context())
                Assert.Equal(-1, db.DrugSearches.Single().AccountId);
            Assert.Single(Account()["RecentSearches"].AsArray());
        }

        [Fact]
        public void TheSwitchPopupPricesTheGenericOfABrandDrug()
        {
            var phone = SignIn();
            Search(phone, "Lipitor");
            Assert.Contains("Button: Update (disabled)", phone.Run("tap Lipitor (brand)"));

            phone.Run("tap Atorvastatin Calcium (generic)");
            var screen = phone.Run("tap Update");

            Assert.Contains("Label name: Atorvastatin Calcium (generic)", screen);
            Assert.Contains("$7.70 | Lowest price | Rite Aid", screen);
            Assert.Contains("Statin saver", screen);
        }

        [Fact]
        public void ASearchedDrugIsSavedAtTheLocationChosenNearAnotherZip()
        {
            var phone = SignIn();
            Search(phone, "Metformin");
            phone.Run("tap CVS Pharmacy");
            phone.Run("tap Near 10001");
            // Moving the search to another zip lists that area's stores; tapping the address picks
            // the location that the saved prescription must carry.
            phone.Run("type ZipCodeEntry 07302");
            phone.Run("tap SearchButton");
            phone.Run("tap 10 Broad St");

            var screen = phone.Run("tap Add to my medications");

            Assert.Contains("MedCabHome", screen);
            Assert.Contains("Label: Metformin HCl", screen);
            Until(phone, () => ScriptOf(Metformin) != null);
            // The prescription carries the chosen store's NABP and city, not those of the CVS
            // first shown near 10001.
            Assert.Equal(("3130002", "Elizabeth"), ((string)ScriptOf(Metformin)["Nabp"], (string)ScriptOf(Metformin)["Pharmacy"]["City"]));
        }

        [Fact]
        public void SignedOutTheDrugWaitsForTheSignInAndIsSavedThen()
        {
            var phone = Start();
            Search(phone, "Metformin");
            phone.Run("type ZipCodeEntry 10001");
            phone.Run("tap SearchButton");
            phone.Run("tap CVS Pharmacy");

            // After the sign-in, the pending drug is saved without another tap and keeps the
            // pharmacy chosen before it.
            Assert.Contains("Sign in to save this medication.", phone.Run("tap Add to my medications"));
            phone.Run("type UserNameEntry " + Jane);
            phone.Run("type PasswordEntry " + Password);
            phone.Run("tap SignInButton");

            Until(phone, () => ScriptOf(Metformin) != null);
            Assert.Equal("3398765", (string)ScriptOf(Metformin)["Nabp"]);
        }

        [Fact]
        public void AQuickAddFromTheCabinetConfirmsTheDrugSavesItAndClosesTheSearch()
        {
            var phone = SignIn();
            phone.Run("tap My Card");
            phone.Run("tap icon/add.png");
            phone.Run("type SearchBar Met");
            Assert.Contains("Confirm your prescription", phone.Run("tap Metformin HCl"));
            // The quantity picked here is both priced and saved: the server's prescription must
            // hold 180.
            phone.Run("pick Quantity 180");
            Assert.Contains("$14.26 | Walgreens", phone.Run("tap Confirm"));
            phone.Run("tap Walgreens");

            var screen = phone.Run("tap Add to my medications");

            // The screen starts at the cabinet on the My Card tab, which shows the search opened
            // from the cabinet was closed.
            Assert.StartsWith("== TabPage > NavPage \"My Card\" > MedCabHome", screen);
            Assert.Contains("Label: Metformin HCl", screen);
            Until(phone, () => ScriptOf(Metformin) != null);
            Assert.Equal((180m, "3312345"), ((decimal)ScriptOf(Metformin)["Quantity"], (string)ScriptOf(Metformin)["Nabp"]));
        }

        [Fact]
        public void OtherSavingsOpenACouponsWebsite()
        {
            var phone = Details();
            phone.Run("tap 1 coupons available");

            Assert.Contains("Opened: https://coupons.example/atorvastatin", phone.Run("tap WEBSITE"));
        }

        [Fact]
        public void TurnedSidewaysTheTabsShowTheSavingsCardUntilTurnedUpright()
        {
            var phone = Start();

            var screen = phone.Run("rotate");

            Assert.Contains("== modal: HorizontalCard ==\nLabel: Prescription Savings Card\nLabel: FAM720\n", screen);
            // A second rotate removes the modal card, leaving the tab page on top again.
            Assert.StartsWith("== TabPage", phone.Run("rotate"));
        }
    }
}
