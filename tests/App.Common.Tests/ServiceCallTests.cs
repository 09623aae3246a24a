/*
 * Calls each partner service through WebCaller and the route classes against the stub server, then
 * maps or inspects the response against the stub's fixed data. The constructor points the shared
 * server target at the stub before any caller is built. xUnit creates a new instance for each
 * test, so every test starts on the stub even if an earlier test switched to the echo server. The
 * contact and search tests build their own callers for the other route classes.
 */
using System.Linq;
using System.Threading.Tasks;
using App.Common.WebApi;
using App.Common.ZalviDor;
using App.Common.ZalviDor.Mappers;
using App.Common.ZalviDor.Models;
using Xunit;

namespace App.Common.Tests
{
    /// <summary>
    /// Each partner service call, through WebCaller and the route classes as the app joins them, with
    /// the app's own service URLs pointed at the stub server.
    /// </summary>
    public class ServiceCallTests
    {
        /// <summary>
        /// One caller for the pricing, drug and pharmacy routes, shared by every test in the
        /// instance.
        /// </summary>
        readonly WebCaller<IPbmServiceApi> _pbm;

        public ServiceCallTests()
        {
            // This must run before the callers are used. Otherwise a test could reach whichever
            // server an earlier test selected.
            Servers.UseStub();
            _pbm = new WebCaller<IPbmServiceApi>(new PbmServiceRoutes { Url = "https://qaapi.zalvidor.com/services/v1_0/Public/PBMService.svc/" });
        }

        /// <summary>
        /// Quote builds pricing requests that differ only in NDC, so any change in results comes
        /// from the drug code alone.
        /// </summary>
        static TieredPricingRequest Quote(string ndc) => new TieredPricingRequest
        {
            Value = new TieredPricingRequest.Request { NDC = ndc, Quantity = 30, ZipCode = "10001", Distance = 10, MaxResults = 40, ConsolidatePharmacies = true, SearchByDistance = true, TenantId = 172 }
        };

        [Fact]
        public async Task TieredPricingQuotesEachNearbyPharmacyNearestFirst()
        {
            var request = Quote("60505257909");
            // ToBusinessModel turns the raw service response into the app's model. The asserts
            // below check the mapped form, not the wire form.
            var result = (await _pbm.CallMethodAsync(p => p.TieredPricing(request))).ToBusinessModel();

            Assert.Null(result.ErrorDetails);
            // Order matters here: the stub's pharmacies must come back in this sequence, and the
            // first is the nearest.
            Assert.Equal(new[] { "CVS Pharmacy", "Walgreens", "Rite Aid" }, result.Pharmacies.Select(p => p.Name));
            Assert.Equal("10018", result.Pharmacies[0].ZIP);
            // Each pharmacy carries one price per partner, and Single fails if a partner's price
            // appears twice.
            Assert.Equal(8.10m, result.Pharmacies[0].PriceDetails.Single(d => d.PartnerUsername == "CalsaRel").Price);
            Assert.Equal(8.91m, result.Pharmacies[1].PriceDetails.Single(d => d.PartnerUsername == "CalsaRel").Price);
        }

        [Fact]
        public async Task AFailedQuoteMapsToItsErrorDetails()
        {
            var request = Quote("00000000000");
            var result = (await _pbm.CallMethodAsync(p => p.TieredPricing(request))).ToBusinessModel();

            // A failed quote fills ErrorDetails and leaves Pharmacies null instead of empty.
            Assert.NotNull(result.ErrorDetails);
            Assert.Null(result.Pharmacies);
            // The mapper returns null for a null response rather than throwing.
            Assert.Null(TieredPricingMapper.ToBusinessModel(null));
        }

        [Fact]
        public async Task DrugInformationMapsTheDrugOfAnNdc()
        {
            var request = new DrugInfoRequest { Value = "00093104801" };
            var drug = (await _pbm.CallMethodAsync(p => p.DrugData(request))).ToBusinessModel();

            // A tuple compares all four mapped fields at once, so a failure shows every value.
            Assert.Equal(("Metformin HCl", "metformin", "tablet", "500mg"), (drug.Name, drug.SeoName, drug.DoseForm, drug.Strength));
            var unknown = new DrugInfoRequest { Value = "1" };
            // An NDC the stub does not know maps to null, not to an empty drug.
            Assert.Null((await _pbm.CallMethodAsync(p => p.DrugData(unknown))).ToBusinessModel());
        }

        [Fact]
        public async Task StructureDataKeepsTheTopQuantitiesAndMergesBrandAndGenericCounts()
        {
            var request = new DrugStructureDataRequest { Value = new DrugStructureDataRequest.Object { SEOName = "atorvastatin" } };
            var drugs = (await _pbm.CallMethodAsync(p => p.DrugStructuredData(request))).ToBusinessModel();

            Assert.Equal(new[] { "Atorvastatin Calcium", "Lipitor" }, drugs.Select(d => d.Name));
            var generic = drugs[0].Forms.Single().Strengths[0];
            Assert.Equal(("10mg", "60505257909"), (generic.Name, generic.NDC));
            // Only two quantities survive for this strength.
            Assert.Equal(new[] { "30", "90" }, generic.Quantities.Select(q => q.DisplayValue));
            // 5200 generic and 800 brand scripts of 10mg x 30 share one total
            Assert.Equal(6000, generic.Quantities[0].ScriptCount);
            // The brand drug's matching quantity reports the same merged total as the generic, not
            // its own share.
            Assert.Equal(6000, drugs[1].Forms[0].Strengths[0].Quantities[0].ScriptCount);
            Assert.True(drugs[0].IsGeneric);
        }

        [Fact]
        public async Task PharmacySearchFiltersByNameWithinTheDistance()
        {
            var request = new SearchPharmacyRequest { Value = new SearchPharmacyRequest.Request { Name = "Walgreens", ZipCode = "10001", Distance = "25", MaxResults = "30", TenantId = 172 } };
            var response = await _pbm.CallMethodAsync(p => p.SearchPharmacies(request));

            Assert.Equal(new[] { "New York", "Yonkers" }, response.List.Select(p => p.Address.City));
            // Distances increase along the list, so the nearer match comes first.
            Assert.True(response.List[0].Distance < response.List[1].Distance);
        }

        [Fact]
        public async Task AddContactCreatesACardWhoseImageTheAmpApiFinds()
        {
            var contacts = new WebCaller<IContactServiceApi>(new ContactServiceRoutes { Url = "https://qaapi.zalvidor.com/services/v1_0/Public/ContactService.svc/" });
            var amp = new WebCaller<IAmpApi>(new AmpApiRoutes { Url = "https://qawebapi.zalvidor.com/api/" });
            var request = new ContactRequest { PartnerUsername = "CalsaRel", PartnerPassword = "pw", ContactValues = new ContactValues { ContactTypeId = 93 } };

            // The same request is sent twice, and each call creates a separate card.
            var first = (await contacts.CallMethodAsync(c => c.AddContact(request))).Contacts.Single();
            var second = (await contacts.CallMethodAsync(c => c.AddContact(request))).Contacts.Single();
            var image = await amp.CallMethodAsync(a => a.GetCardImage(second.ContactId, second.GroupNumber, second.MemberNumber));

            Assert.Equal(("610194", "FW", "FAM700"), (first.BIN, first.PCN, first.GroupNumber));
            Assert.NotEqual(first.MemberNumber, second.MemberNumber);
            // The image URL carries the card's contact id, group and member number.
            Assert.EndsWith($"/cards/{second.ContactId}.png?grp=FAM700&memNo={second.MemberNumber}", image.Result);
            // A member number from a different card gives no image, so the lookup needs all three
            // values to match.
            Assert.Null(await amp.CallMethodAsync(a => a.GetCardImage(second.ContactId, "FAM700", first.MemberNumber)));
            // The request object is changed after use. An unknown partner gets an empty contact
            // list, not an error.
            request.PartnerUsername = "Nobody";
            Assert.Empty((await contacts.CallMethodAsync(c => c.AddContact(request))).Contacts);
        }

        [Fact]
        public async Task ElasticSearchCompletesDrugNames()
        {
            var amp = new WebCaller<IAmpApi>(new AmpApiRoutes { Url = "https://qawebapi.zalvidor.com/api/" });

            // The prefix "ator" completes to a single hit carrying display name, SEO name and NDC.
            var hits = await amp.CallMethodAsync(a => a.ElasticSearch(20, "ator"));

            Assert.Equal(new[] { ("Atorvastatin Calcium", "atorvastatin", "60505257909") }, hits.Select(h => (h.display_name, h.seo_name, h.ndc)));
        }
    }
}
