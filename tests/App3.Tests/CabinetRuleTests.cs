using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using App3.DataAccess.LocalDB;
using App3.Interfaces;
using App3.SharedClasses;
using DeviceStub;
using Prism;
using Prism.Ioc;
using Xunit;
using static App3.Tests.CabinetTests;

namespace App3.Tests
{
    /// <summary>
    /// What the cabinet jobs rest on: prices kept for the pricing day, the search radius widening round a place, the
    /// events by which a change on one page refreshes the others, the cabinet after a restart, and what each page shows
    /// of a second drug, Metformin at the same CVS.
    /// </summary>
    public class CabinetRuleTests : PharmacyServer
    {
        /// <summary>Gives Jane's account on the server a second drug, Metformin 500mg x 60 at the CVS of her first.</summary>
        void AddMetformin()
        {
            var scripts = Account()["People"][0]["Prescriptions"].AsArray();
            var metformin = scripts[0].DeepClone();
            foreach (var (name, value) in new (string, JsonNode)[] { ("PrescriptionId", 2), ("Gpi", "27250050000320"), ("Ndc", "00093104801"),
                ("SeoName", "metformin"), ("Quantity", 60), ("DisplayQuantity", 60) })
                metformin[name] = value;
            scripts.Add(metformin);
        }

        [Fact]
        public async Task APriceIsKeptForThePricingDayAndAskedForAgainAfterIt()
        {
            var pricing = Service<IPricingHelper>(Start());
            var request = new PriceRequest { GPI = "39400010100310", NDC = "60505257909", Quantity = "30", ZipCode = "10001" };
            // the pricing day of the date that 04:00 UTC last passed
            var cutoff = DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour < 4 ? -20 : 4);
            void Stamp(DateTime stamp)
            {
                using (var db = new Context())
                {
                    db.PriceCache.Single().TimeStamp = stamp;
                    db.SaveChanges();
                }
            }

            var (price, pharmacies, _, _) = await pricing.GetPrice(request);
            Assert.Equal(3, pharmacies.Count);
            var cvs = price.PharmacyPrices.Single(p => p.NABP == "3398765");
            Assert.Equal((8.10m, 201.60m), (cvs.GenericPrice, cvs.BrandPrice));

            // from now on the server refuses the app
            Api.State.AppUsers.Clear();
            Api.Tokens.Clear();
            Stamp(cutoff);
            Assert.Equal(8.10m, (await pricing.GetPrice(request)).Price.PharmacyPrices.Single(p => p.NABP == "3398765").GenericPrice);
            Stamp(cutoff.AddHours(-1));
            Assert.Null((await pricing.GetPrice(request)).Price);
            Stamp(cutoff.AddDays(-1));
            Assert.Null((await pricing.GetPrice(request)).Price);
        }

        [Fact]
        public async Task PricesNearAPlaceWidenTheRadiusUntilMoreThanThreePharmaciesAnswer()
        {
            var prices = Service<IPriceService>(Start());

            // 10 miles round 10001 hold three pharmacies, 25 miles five (100 miles would reach Philadelphia)
            Assert.Equal(5, (await prices.GetPricing("60505257909", 30, "10001")).Pharmacies.Count);
            // round Chicago 100 miles still hold two: the last radius answers as it is
            Assert.Equal(2, (await prices.GetPricing("60505257909", 30, "60601")).Pharmacies.Count);
        }

        [Fact]
        public void ADefaultLocationAndADrugMovedToPastRefreshTheCabinetBehindThePage()
        {
            var phone = Details();
            phone.Run("tap Choose a pharmacy location");
            phone.Run("tap Near 10001");
            phone.Run("tap Make this my default location");
            phone.Run("type ZipCodeEntry 60601");
            phone.Run("tap SearchButton");

            Assert.Equal("Costco Pharmacy", Assert.Single(CabinetOf(phone).MyPrescriptions).LowestPharmacyName);
            phone.Run("tap icon/close.png");
            phone.Run("tap Account");
            phone.Run("tap Medication History");
            phone.Run("tap Atorvastatin Calcium");
            phone.Run("tap Move to past");
            phone.Run("tap Move to past");
            Assert.True(CabinetOf(phone).ShowNoMedAddedText);
            Assert.Empty(CabinetOf(phone).MyPrescriptions);
        }

        /// <summary>A phone slow to build its pages: the cabinet's view model is made once the stored account has loaded.</summary>
        class SlowPhone : IPlatformInitializer
        {
            public void RegisterTypes(IContainerRegistry registry)
            {
                new PharmacyPlatform().RegisterTypes(registry);
                registry.RegisterSingleton<IPassKitSupport, LateWallet>();
            }

            class LateWallet : PharmacyPlatform.Wallet
            {
                public LateWallet(IAccountHelper account) => SpinWait.SpinUntil(() => account.IsFullyLoaded, 10000);
            }
        }

        [Fact]
        public void RestartedSignedInTheCabinetListsThePricedDrugsOnItsFirstAppearance()
        {
            SignIn();
            var start = Phone.StartArguments["pharmacy"];
            Phone.StartArguments["pharmacy"] = () => new object[] { new SlowPhone() };
            Phone phone;
            try { phone = Start(); }
            finally { Phone.StartArguments["pharmacy"] = start; }

            Until(phone, () => CabinetOf(phone).MyPrescriptions.Any(p => p.Price > 0));
            Assert.Equal(8.10m, Assert.Single(CabinetOf(phone).MyPrescriptions).Price);
            Assert.Contains("Label: Atorvastatin Calcium", phone.Screen());
        }

        [Fact]
        public void SavedPharmaciesNameOnlyTheActiveDrugsThere()
        {
            AddMetformin();
            Account()["People"][0]["Prescriptions"][0]["IsActive"] = false;

            var screen = SignIn().Run("tap Saved Pharmacies");

            Assert.Contains("Label: CVS Pharmacy", screen);
            Assert.Contains("Label: Drugs saved here:\nLabel: Metformin HCl\n", screen);
            Assert.DoesNotContain("Atorvastatin", screen);
        }

        [Fact]
        public void ADrugsCouponsStayItsOwnWhenAnotherDrugsDetailsOpen()
        {
            AddMetformin();
            var phone = Details();
            phone.Run("tap Account");
            phone.Run("tap Medication History");
            phone.Run("tap Metformin HCl");
            Assert.Contains("MedCabDetails \"Metformin HCl\"", phone.Run("tap Go to drug"));
            phone.Run("tap My Card");

            Assert.Contains("Label: Statin saver", phone.Run("tap 1 coupons available"));
        }
    }
}
