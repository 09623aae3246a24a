/*
 * Covers the edge cases of searching: an empty term, a name with no match, a zip with no pharmacy
 * nearby, pricing at the phone's position, recent searches kept offline and listed once each, a
 * search started from a saved drug's details, the quick add when signed out, and landscape without
 * the rotation card. It reuses Search from SearchTests and Details from CabinetTests. It sets up
 * state through the local Context, the APP3_LOCATION variable, StubServerHost and FeatureFlags.
 */
using System;
using System.Linq;
using App3.DataAccess.LocalDB;
using App3.DataAccess.LocalDB.Account;
using App3.Helpers;
using App3.ViewModels;
using TestSupport;
using Xunit;
using static App3.Tests.SearchTests;
using DbAccount = App3.DataAccess.LocalDB.Account.Account;

namespace App3.Tests
{
    /// <summary>
    /// What the search jobs rest on: an empty term and a name that no drug matches look nothing up, a place with no
    /// pharmacy near, the phone's position as the search location, the searches kept on the phone when the network is
    /// gone and their names listed once each, the search again from a saved drug's details, and where the quick add and
    /// the landscape card apply.
    /// </summary>
    public class SearchRuleTests : PharmacyServer
    {
        [Fact]
        public void AnEmptySearchLooksNothingUpAndKeepsTheRecentAndTopSearches()
        {
            var phone = SignIn();

            // An empty term looks nothing up. It shows the recent and top lists, each holding
            // Lipitor, and no results list.
            var screen = Search(phone, "");

            Assert.Contains("Label: Recent Searches\nLabel: Lipitor\nLabel: Top Searches\nLabel: Lipitor\n", screen);
            Assert.DoesNotContain("List", screen);
        }

        [Fact]
        public void ANameThatNoDrugMatchesListsNoNamesAndIsNotKept()
        {
            var phone = Start();

            // A term with no match gives an empty list, opens no location popup and adds no
            // DrugSearches row.
            var screen = Search(phone, "Zzz");

            Assert.Contains("List (0):", screen);
            Assert.DoesNotContain("popup", screen);
            using (var db = new Context())
                Assert.Empty(db.DrugSearches.ToList());
        }

        [Fact]
        public void NoPharmacyNearThePlaceShowsTheMessageAndOffersAnotherLocation()
        {
            var phone = Start();
            Search(phone, "Metformin");
            // Signed out, the search opens the location popup, and this zip has no pharmacy near
            // it.
            phone.Run("type ZipCodeEntry 99501");

            var screen = phone.Run("tap SearchButton");

            Assert.Contains("Label NoPharmacyMessage: No pharmacies found near this location.\nButton: UPDATE LOCATION\n", screen);
            Assert.DoesNotContain("List", screen);
            // UPDATE LOCATION opens the location popup again.
            Assert.Contains("popup EditLocationPopupPage", phone.Run("tap UPDATE LOCATION"));
        }

        [Fact]
        public void TheCurrentLocationPricesNearThePhonesPosition()
        {
            // The position is set before Start, so the app has it when it launches.
            Environment.SetEnvironmentVariable("APP3_LOCATION", "41.8858,-87.6229");
            var phone = Start();
            Search(phone, "Metformin");

            var screen = phone.Run("tap Use current location");

            // The location label comes first, then the nearest price with its distance, then the
            // lowest price with its distance.
            Assert.Contains("  - Near current location\n  - $4.67 | Walgreens | 0.26 mi\n  - $3.46 | Lowest price | Costco Pharmacy | 2.77 mi\n", screen);
        }

        [Fact]
        public void OfflineTheRecentSearchesStayOnThePhoneAndNoNameIsFound()
        {
            var phone = Start();
            Search(phone, "Lipitor");
            StubServerHost.Use("http://127.0.0.1:9/");

            phone = Start();
            var screen = phone.Run("tap Search");

            Assert.Contains("Label: Recent Searches\nLabel: Lipitor\n", screen);
            // Offline, the top searches are missing and typing finds no names.
            Assert.DoesNotContain("Top Searches", screen);
            Assert.Contains("List (0):", phone.Run("type SearchBar Lip"));
        }

        [Fact]
        public void SignedOutTheRecentSearchesNameEachDrugOnceNewestFirst()
        {
            var phone = Start();
            var names = new[] { "Amoxicillin", "Lipitor", "Metformin HCl", "Metformin HCl", "Metformin HCl", "Atorvastatin Calcium" };
            using (var db = new Context())
            {
                // Six rows are added for the signed-out account id -1, each one minute later than
                // the one before; Metformin HCl appears three times.
                db.Accounts.Add(new DbAccount { AccountID = -1, RecentSearches = names.Select((n, i) => new DrugSearch { DrugName = n, SearchedOn = DateTime.Now.AddMinutes(i) }).ToList() });
                db.SaveChanges();
            }

            // Newest first, each name once: Atorvastatin, then Metformin at its newest of the
            // three, then Lipitor, then Amoxicillin.
            Assert.Contains("Label: Recent Searches\nLabel: Atorvastatin Calcium\nLabel: Metformin HCl\nLabel: Lipitor\nLabel: Amoxicillin\n", Search(phone, ""));
        }

        [Fact]
        public void ASavedDrugSearchedAgainFromItsDetailsMovesToTheChosenPharmacy()
        {
            // From the details page, the search is started through the view model's command, and
            // Pump follows it before the next tap.
            var phone = CabinetTests.Details();
            ((MedCabDetailsViewModel)phone.CurrentPage.BindingContext).SearchMedicineCommand.Execute(null);
            phone.Pump();
            phone.Run("tap Rite Aid");

            // Adding at Rite Aid returns to the same drug's details, now at the Hoboken address.
            // The server's record then moves to that pharmacy's NABP.
            var screen = phone.Run("tap Add to my medications");

            Assert.Contains("MedCabDetails \"Atorvastatin Calcium\"", screen);
            Assert.Contains("Label: 77 River St, Hoboken, NJ 07030", screen);
            Until(phone, () => (string)Account()["People"][0]["Prescriptions"][0]["Nabp"] == "3155555");
        }

        [Fact]
        public void SignedOutTheQuickAddOpensTheSearchTab()
        {
            // Signed out, the quick add icon selects the Search tab.
            Assert.Contains("[tabs] My Card | *Search* | Sign in", Start().Run("tap icon/add.png"));
        }

        [Fact]
        public void WithoutTheRotationCardTheTabsStayInLandscape()
        {
            // The flag is static, so it is restored in finally and later tests see it on even if
            // the assertion fails.
            FeatureFlags.UseRotationCard = false;
            try
            {
                // Without the card, rotating keeps the tab page on top instead of showing a modal
                // card.
                Assert.StartsWith("== TabPage", Start().Run("rotate"));
            }
            finally
            {
                FeatureFlags.UseRotationCard = true;
            }
        }
    }
}
