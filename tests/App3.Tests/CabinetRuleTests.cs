using System;
using System.Linq;
using System.Threading.Tasks;
using App3.DataAccess.LocalDB;
using App3.Interfaces;
using App3.SharedClasses;
using Xunit;
using static App3.Tests.CabinetTests;

namespace App3.Tests
{
    /// <summary>
    /// What the cabinet jobs rest on: prices kept for the pricing day, the search radius widening round a place, and
    /// the events by which a change on one page refreshes the others.
    /// </summary>
    public class CabinetRuleTests : PharmacyServer
    {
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
    }
}
