// Stand-in for the partner's PBM, contact and AMP services: prices, drug data, pharmacies, cards.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using App.Common.ZalviDor.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StubServer
{
    public class ZalviDor
    {
        public class Quantity { public decimal quantity { get; set; } public int scripts { get; set; } }
        public class Strength { public string name { get; set; } public string ndc { get; set; } public string gpi { get; set; } public decimal unitPrice { get; set; } public List<Quantity> quantities { get; set; } }
        public class Form { public string name { get; set; } public List<Strength> strengths { get; set; } }
        public class Drug { public string name { get; set; } public string seoName { get; set; } public bool isGeneric { get; set; } public List<Form> forms { get; set; } }
        public class Pharmacy { public string nabp { get; set; } public string name { get; set; } public string chain { get; set; } public string address1 { get; set; } public string address2 { get; set; } public string city { get; set; } public string state { get; set; } public string zip { get; set; } public double latitude { get; set; } public double longitude { get; set; } public decimal priceFactor { get; set; } }
        public class PlaceData { public Dictionary<string, double[]> zips { get; set; } public List<Pharmacy> pharmacies { get; set; } }
        public class Partner { public string user { get; set; } public decimal discount { get; set; } }
        public class CardSettings { public List<Partner> partners { get; set; } public string bin { get; set; } public string pcn { get; set; } public string group { get; set; } public int firstContactId { get; set; } }

        public List<Drug> Drugs { get; }
        public PlaceData Places { get; }
        public CardSettings Cards { get; }
        public List<Contact> Contacts { get; } = new List<Contact>();

        public ZalviDor()
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            T Read<T>(string file) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(Server.DataFolder, file)), options);
            Drugs = Read<List<Drug>>("drugs.json");
            Places = Read<PlaceData>("pharmacies.json");
            Cards = Read<CardSettings>("contacts.json");
        }

        public static void Map(WebApplication app, ZalviDor state)
        {
            var pbm = app.MapGroup("/{host}/services/v1_0/Public/PBMService.svc");
            pbm.MapPost("/GetTieredPricing", (TieredPricingRequest r) => state.TieredPricing(r.Value));
            pbm.MapPost("/GetDrugInformationV2", (DrugInfoRequest r) => state.DrugInformation(r.Value));
            pbm.MapPost("/GetDrugStructureDataV2", (DrugStructureDataRequest r) => state.DrugStructure(r.Value?.SEOName));
            pbm.MapPost("/SearchPharmacies", (SearchPharmacyRequest r) => state.SearchPharmacies(r.Value));
            app.MapPost("/{host}/services/v1_0/Public/ContactService.svc/AddContactRequest", (ContactRequest r) => state.AddContact(r));
            app.MapGet("/{host}/api/contact/card-image/{contactId}", (string host, int contactId, string grp, string memNo) => state.CardImage(host, contactId, grp, memNo));
            app.MapGet("/{host}/api/elasticsearch/queryordered", (HttpRequest r) => state.AutoComplete(r.Query["queryData.query"], r.Query["queryData.maxResults"]));
        }

        IEnumerable<(Drug drug, Form form, Strength strength)> Strengths() =>
            from d in Drugs from f in d.forms from s in f.strengths select (d, f, s);

        /// <summary>The drugs of an SEO name with their brand or generic equivalents: the drugs that share a GPI with them.</summary>
        List<Drug> Family(string seoName)
        {
            var gpis = Strengths().Where(s => string.Equals(s.drug.seoName, seoName, StringComparison.OrdinalIgnoreCase)).Select(s => s.strength.gpi).ToList();
            return Drugs.Where(d => d.forms.Any(f => f.strengths.Any(s => gpis.Contains(s.gpi)))).ToList();
        }

        static double Miles(double lat1, double lon1, double lat2, double lon2)
        {
            double Rad(double x) => x * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
            return 3958.8 * 2 * Math.Asin(Math.Sqrt(a));
        }

        static double? Number(string text) =>
            double.TryParse(text?.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : (double?)null;

        /// <summary>
        /// The pharmacies within the distance of the point (coordinates, else the zip's centre),
        /// nearest first; null when the point is unknown.
        /// </summary>
        List<(Pharmacy pharmacy, double miles)> Near(double? lat, double? lon, string zip, double distance)
        {
            if ((lat == null || lon == null) && zip != null && Places.zips.TryGetValue(zip, out var centre))
                (lat, lon) = (centre[0], centre[1]);
            if (lat == null || lon == null)
                return null;
            return Places.pharmacies.Select(p => (p, Miles(lat.Value, lon.Value, p.latitude, p.longitude)))
                .Where(p => p.Item2 <= distance).OrderBy(p => p.Item2).ToList();
        }

        public TieredPricingResponse TieredPricing(TieredPricingRequest.Request r)
        {
            var found = Strengths().FirstOrDefault(s => s.strength.ndc == r?.NDC);
            if (found.strength == null || r.Quantity <= 0)
                return new TieredPricingResponse { ErrorDetails = new[] { $"No pricing for NDC {r?.NDC}" } };
            var pharmacies = !string.IsNullOrEmpty(r.NABP)
                ? Places.pharmacies.Where(p => p.nabp == r.NABP).Select(p => (p, 0d)).ToList()
                : Near(Number(r.Latitude), Number(r.Longitude), r.ZipCode, r.Distance);
            if (pharmacies == null)
                return new TieredPricingResponse { ErrorDetails = new[] { "Unknown location" } };
            return new TieredPricingResponse
            {
                Success = true,
                Value = new TieredPricingResponse.Result
                {
                    NDC = r.NDC,
                    Quantity = r.Quantity,
                    IsLegalEligible = true,
                    PharmacyPricings = pharmacies.Take(r.MaxResults > 0 ? r.MaxResults : int.MaxValue).Select(p => new TieredPricingResponse.Pharmacypricing
                    {
                        Pharmacy = new TieredPricingResponse.Pharmacy
                        {
                            Name = p.Item1.name, NABP = p.Item1.nabp, NcpdpChaincode = p.Item1.chain, Distance = Math.Round((decimal)p.Item2, 2),
                            Address = new TieredPricingResponse.Address { Address1 = p.Item1.address1, Address2 = p.Item1.address2, City = p.Item1.city, State = p.Item1.state, PostalCode = p.Item1.zip, Latitude = (float)p.Item1.latitude, Longitude = (float)p.Item1.longitude }
                        },
                        Prices = Cards.partners.Select(partner =>
                        {
                            var price = Math.Round(found.strength.unitPrice * r.Quantity * p.Item1.priceFactor * (1 - partner.discount), 2);
                            return new TieredPricingResponse.Pricing { PartnerUser = partner.user, PBAClientName = partner.user, Price = price, FormattedPrice = price.ToString("$0.00", CultureInfo.InvariantCulture) };
                        }).ToArray()
                    }).ToArray()
                }
            };
        }

        public DrugInfoResponse DrugInformation(string ndc)
        {
            var (d, f, s) = Strengths().FirstOrDefault(x => x.strength.ndc == ndc);
            if (s == null)
                return new DrugInfoResponse { Errors = new object[] { $"Unknown NDC {ndc}" } };
            return new DrugInfoResponse
            {
                Success = true,
                Value = new DrugInfoResponse.DrugInfo
                {
                    Drug = new DrugInfoResponse.Drug
                    {
                        Name = d.name, FullName = $"{d.name} {s.name} {f.name}", NDC = s.ndc, GPI = s.gpi, SEOName = d.seoName, Form = f.name, Dosage = s.name, StrengthString = s.name,
                        IsGeneric = d.isGeneric, Quantity = s.quantities[0].quantity, DisplayQuantity = s.quantities[0].quantity, NumScripts = s.quantities.Sum(q => q.scripts)
                    },
                    RelatedDrugs = Family(d.seoName).Where(o => o != d).Select(o => new DrugInfoResponse.Relateddrug { DrugName = o.name, SEOName = o.seoName }).ToArray()
                }
            };
        }

        public DrugStructureDataResponse DrugStructure(string seoName)
        {
            var drugs = Family(seoName);
            if (drugs.Count == 0)
                return new DrugStructureDataResponse { Errors = new object[] { $"Unknown drug {seoName}" } };
            return new DrugStructureDataResponse
            {
                Success = true,
                Value = drugs.Select(d => new DrugStructureDataResponse.DrugData
                {
                    Key = d.name,
                    Value = d.forms.Select(f => new DrugStructureDataResponse.Form
                    {
                        Key = f.name,
                        Value = f.strengths.Select(s => new DrugStructureDataResponse.Strength
                        {
                            Key = s.name,
                            Value = s.quantities.Select(q => new DrugStructureDataResponse.Quantity
                            {
                                Key = q.quantity.ToString(CultureInfo.InvariantCulture),
                                Value = new DrugStructureDataResponse.Details
                                {
                                    Name = d.name, SEOName = d.seoName, IsGeneric = d.isGeneric, Form = f.name, Dosage = s.name, StrengthString = s.name, NDC = s.ndc, GPI = s.gpi,
                                    Quantity = q.quantity, DisplayQuantity = (float)q.quantity, NumScripts = q.scripts
                                }
                            }).ToArray()
                        }).ToArray()
                    }).ToArray()
                }).ToArray()
            };
        }

        public SearchPharmacyResponse SearchPharmacies(SearchPharmacyRequest.Request r)
        {
            var near = Near((double?)r?.Latitude, (double?)r?.Longitude, r?.ZipCode, Number(r?.Distance) ?? 10);
            if (near == null)
                return new SearchPharmacyResponse { Errors = new object[] { "Unknown location" } };
            var found = near.Where(p => string.IsNullOrEmpty(r.Name) || p.pharmacy.name.Contains(r.Name, StringComparison.OrdinalIgnoreCase)).ToList();
            return new SearchPharmacyResponse
            {
                Success = true,
                TotalCount = found.Count,
                List = found.Take((int?)Number(r.MaxResults) ?? int.MaxValue).Select(p => new SearchPharmacyResponse.Pharmacy
                {
                    Name = p.pharmacy.name, NABP = p.pharmacy.nabp, NcpdpChaincode = p.pharmacy.chain, Distance = Math.Round((decimal)p.miles, 2),
                    Address = new SearchPharmacyResponse.Address { Address1 = p.pharmacy.address1, Address2 = p.pharmacy.address2, City = p.pharmacy.city, State = p.pharmacy.state, PostalCode = p.pharmacy.zip, Latitude = (decimal)p.pharmacy.latitude, Longitude = (decimal)p.pharmacy.longitude }
                }).ToArray()
            };
        }

        /// <summary>
        /// Enrols a discount-card contact for a known partner: a new contact id and member number.
        /// </summary>
        public ContactResponse AddContact(ContactRequest r)
        {
            if (!Cards.partners.Any(p => p.user == r?.PartnerUsername))
                return new ContactResponse { Errors = new object[] { $"Unknown partner {r?.PartnerUsername}" }, Contacts = new Contact[0] };
            lock (Contacts)
            {
                var id = Cards.firstContactId + Contacts.Count;
                var contact = new Contact
                {
                    ContactId = id, ProspectId = id, ContactTypeId = r.ContactValues?.ContactTypeId ?? 0, BIN = Cards.bin, PCN = Cards.pcn, GroupNumber = Cards.group,
                    MemberNumber = $"{Cards.pcn}{id:D8}", MemberNumberInt = id, SegmentCode = r.ContactValues?.UTMSource
                };
                Contacts.Add(contact);
                return new ContactResponse { Success = true, ProspectId = id, Contacts = new[] { contact } };
            }
        }

        public IResult CardImage(string host, int contactId, string grp, string memNo)
        {
            var contact = Contacts.FirstOrDefault(c => c.ContactId == contactId && c.GroupNumber == grp && c.MemberNumber == memNo);
            return contact == null
                ? Results.NotFound(new CardImageResponse { ErrorOccurred = true, ErrorMessage = "No such card", StatusCode = 404 })
                : Results.Ok(new CardImageResponse { Result = $"https://{host}/cards/{contactId}.png?grp={grp}&memNo={memNo}", StatusCode = 200 });
        }

        public List<ElasticSearchResponse> AutoComplete(string query, string maxResults)
        {
            return Drugs.Where(d => !string.IsNullOrEmpty(query) && d.name.Contains(query, StringComparison.OrdinalIgnoreCase))
                .OrderBy(d => d.name.IndexOf(query, StringComparison.OrdinalIgnoreCase)).ThenBy(d => d.name)
                .Take((int?)Number(maxResults) ?? 20)
                .Select(d => new ElasticSearchResponse { hit_type = "drug", id = d.forms[0].strengths[0].ndc, display_name = d.name, seo_name = d.seoName, ndc = d.forms[0].strengths[0].ndc, score = 1 })
                .ToList();
        }
    }
}
