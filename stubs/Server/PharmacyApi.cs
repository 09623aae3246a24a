// Stand-in for the pharmacy app's own web API (serviceapi.*): the app's bearer token, and behind it the account
// routes (sign in, create, forgot password, get and save the account), the devices registered for push, the partner codes, coupons, prices, the
// closest pharmacies, the drug searches saved and the top searches. Accounts with their passwords, the app's credentials, the partner codes and the coupons are
// seeded from data/pharmacyapi.json; drugs and pharmacies are the partner's (ZalviDor.cs and its data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using App.Common.ZalviDor.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace StubServer
{
    public class PharmacyApi
    {
        public class AppUser { public string User, Password; }
        /// <summary>An account as the app reads it (AccountBM) and its password.</summary>
        public class Login { public string Password; public JsonObject Account; }
        public class Mail { public string To, Text; }
        public class Data { public List<AppUser> AppUsers; public double TokenMinutes; public List<string> PartnerUrls; public List<Login> Accounts; public List<Coupon> Coupons; }

        public Data State { get; }
        /// <summary>Issued bearer tokens and when each expires.</summary>
        public Dictionary<string, DateTime> Tokens { get; } = new Dictionary<string, DateTime>();
        /// <summary>The e-mails sent: password resets.</summary>
        public List<Mail> Mails { get; } = new List<Mail>();
        readonly Random _random = new Random();

        public PharmacyApi()
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
            State = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(Server.DataFolder, "pharmacyapi.json")), options);
        }

        public static void Map(WebApplication app, PharmacyApi s)
        {
            var api = app.MapGroup("/{host:regex(^serviceapi\\.)}");
            api.MapPost("/token", (JsonObject r) => s.Sync(() => s.Token((string)r["UserName"], (string)r["Password"])));
            var user = api.MapGroup("/secure/app/user");
            user.MapPost("/v3/login", (HttpRequest r, JsonObject login) => s.Secure(r, () =>
                s.Find((string)login["UserName"]) is Login l && l.Password == (string)login["Password"] ? Results.Ok(l.Account) : Results.Unauthorized()));
            user.MapPost("/forgotpassword", (HttpRequest r, string userName) => s.Secure(r, () => Results.Ok(s.Reset(userName))));
            user.MapPost("/v3/create", (HttpRequest r, JsonObject request) => s.Secure(r, () => Results.Ok(new { Result = s.Create(request) })));
            user.MapPost("/v3/save", (HttpRequest r, JsonObject account) => s.Secure(r, () => s.Save(account)));
            user.MapGet("/v3/account", (HttpRequest r, long id, string user) => s.Secure(r, () =>
                s.Find(user) is Login l && (long)l.Account["AccountID"] == id ? Results.Ok(l.Account) : Results.NotFound()));
            api.MapGet("/secure/web/partnerurls", (HttpRequest r) => s.Secure(r, () => Results.Ok(s.State.PartnerUrls.Select(u => new { WebURL = u }))));
            api.MapPost("/secure/app/device/register", (HttpRequest r, JsonObject device) => s.Secure(r, () => Results.Ok(s.Device(device, true))));
            api.MapPost("/secure/app/device/unregister", (HttpRequest r, JsonObject device) => s.Secure(r, () => Results.Ok(s.Device(device, false))));
            MapHelp(api, s);
            MapCabinet(api, s);
            MapSearch(api, s);
        }

        IResult Sync(Func<IResult> f)
        {
            lock (this) return f();
        }

        /// <summary>Runs f when the request carries a bearer token that has not expired; 401 otherwise.</summary>
        IResult Secure(HttpRequest r, Func<IResult> f)
        {
            lock (this)
                return Tokens.TryGetValue(Server.Bearer(r), out var expires) && expires > DateTime.Now
                    ? f()
                    : Results.Unauthorized();
        }

        IResult Token(string user, string password)
        {
            if (!State.AppUsers.Any(u => u.User == user && u.Password == password))
                return Results.Unauthorized();
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = DateTime.Now.AddMinutes(State.TokenMinutes);
            return Results.Ok(new { Token = token, Expiration = Tokens[token] });
        }

        Login Find(string userName) =>
            State.Accounts.FirstOrDefault(a => string.Equals((string)a.Account["UserName"], userName?.Trim(), StringComparison.OrdinalIgnoreCase));

        Login FindById(long? id) => State.Accounts.FirstOrDefault(a => (long)a.Account["AccountID"] == id);

        /// <summary>Mails a known user a temporary password, which replaces the old one.</summary>
        bool Reset(string userName)
        {
            var login = Find(userName);
            if (login == null)
                return false;
            login.Password = "Temp" + _random.Next(100000, 999999);
            Mails.Add(new Mail { To = (string)login.Account["UserName"], Text = "Your temporary password is " + login.Password });
            Server.Sent(Mails[^1].To, Mails[^1].Text);
            return true;
        }

        /// <summary>An account for a new e-mail with one person and a home address at the zip (AccountCreationResult).</summary>
        int Create(JsonObject r)
        {
            string email = (string)r["UserName"], password = (string)r["Password"];
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrEmpty(password))
                return 1;
            if (Find(email) != null)
                return 3;
            var id = State.Accounts.Max(a => (long)a.Account["AccountID"]) + 1;
            var person = new JsonObject
            {
                ["PersonId"] = id, ["FirstName"] = (string)r["FirstName"], ["LastName"] = (string)r["LastName"], ["EmailAddress"] = email.Trim(),
                ["Prescriptions"] = new JsonArray(), ["PhoneNumbers"] = new JsonArray(),
                ["Addresses"] = new JsonArray(new JsonObject { ["AddressId"] = id, ["AddressTypeId"] = 1, ["ZipCode"] = (string)r["ZipCode"] })
            };
            State.Accounts.Add(new Login
            {
                Password = password,
                Account = new JsonObject
                {
                    ["AccountID"] = id, ["CreatedDate"] = DateTime.Now, ["UserName"] = email.Trim(), ["LocationChoiceID"] = 0,
                    ["People"] = new JsonArray(person), ["RecentSearches"] = new JsonArray()
                }
            });
            return 2;
        }

        /// <summary>Stores the account the app sends in place of the one with its id; its user name stays.</summary>
        IResult Save(JsonObject account)
        {
            var login = FindById((long?)account["AccountID"]);
            if (login == null)
                return Results.NotFound();
            account["UserName"] = (string)login.Account["UserName"];
            AddPharmacies(account);
            login.Account = account;
            return Results.Ok(account);
        }

        /// <summary>The devices registered for push (DeviceBM: install id, OS, account id, user name).</summary>
        public List<JsonObject> Devices { get; } = new List<JsonObject>();

        /// <summary>Keeps (register) or removes the device with the install id sent; false for an account not held here.</summary>
        bool Device(JsonObject device, bool register)
        {
            if (FindById((long?)device["AccountId"]) == null)
                return false;
            Devices.RemoveAll(d => (string)d["InstallId"] == (string)device["InstallId"]);
            if (register)
                Devices.Add(device);
            return true;
        }

        // ---- help: the FAQs (data/faqs.json) and the feedback sent ----
        public class Faq { public string QuestionText, AnswerText; public bool Enabled; }

        public List<Faq> Faqs { get; } = JsonSerializer.Deserialize<List<Faq>>(File.ReadAllText(Path.Combine(Server.DataFolder, "faqs.json")),
            new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true });
        /// <summary>The feedback forms received (FeedbackBM).</summary>
        public List<JsonObject> Feedback { get; } = new List<JsonObject>();

        static void MapHelp(RouteGroupBuilder api, PharmacyApi s)
        {
            api.MapGet("/secure/web/faqs", (HttpRequest r, bool onlyEnabled) => s.Secure(r, () =>
                Results.Ok(s.Faqs.Where(f => f.Enabled || !onlyEnabled).Select(f => new { f.QuestionText, f.AnswerText }))));
            api.MapPost("/secure/app/feedback", (HttpRequest r, JsonObject f) => s.Secure(r, () =>
            {
                s.Feedback.Add(f);
                return Results.Ok(true);
            }));
        }

        // ---- the medicine cabinet: each saved prescription's pharmacy, coupons, prices and the closest pharmacies,
        // from the partner's drug and pharmacy data (data/drugs.json, data/pharmacies.json) and the coupons here ----
        public class Coupon { public string Drug { get; set; } public string CouponName { get; set; } public string CouponDescription { get; set; } public string Link { get; set; } }
        readonly ZalviDor _partner = new ZalviDor();

        static void MapCabinet(RouteGroupBuilder api, PharmacyApi s)
        {
            api.MapGet("/secure/coupon/list", (HttpRequest r, string drug) => s.Secure(r, () =>
                Results.Ok(s.State.Coupons.Where(c => drug?.Contains(c.Drug, StringComparison.OrdinalIgnoreCase) == true))));
            api.MapPost("/secure/pharmacy/closest", (HttpRequest r, JsonObject q) => s.Secure(r, () => Results.Ok(s.Closest(q))));
            api.MapPost("/secure/drug/pricing", (HttpRequest r, JsonObject q) => s.Secure(r, () => Results.Ok(s.Pricing(q))));
        }

        /// <summary>A saved prescription names its pharmacy by NABP; the account carries that pharmacy's details.</summary>
        void AddPharmacies(JsonObject account)
        {
            foreach (var script in account["People"]?.AsArray().SelectMany(p => p["Prescriptions"]?.AsArray() ?? new JsonArray()) ?? Enumerable.Empty<JsonNode>())
                if (script["Pharmacy"] == null && _partner.Places.pharmacies.FirstOrDefault(p => p.nabp == (string)script["Nabp"]) is ZalviDor.Pharmacy p)
                    script["Pharmacy"] = new JsonObject
                    {
                        ["Nabp"] = p.nabp, ["PharmacyName"] = p.name, ["Address1"] = p.address1, ["AddressLine2"] = p.address2, ["City"] = p.city,
                        ["StateAbbreviation"] = p.state, ["PostalCode"] = p.zip, ["Latitude"] = p.latitude, ["Longitude"] = p.longitude
                    };
        }

        /// <summary>The pharmacies within the mileage of the zip's centre or the coordinates, nearest first (PharmacyBM).</summary>
        object Closest(JsonObject q)
        {
            var found = _partner.SearchPharmacies(new SearchPharmacyRequest.Request
            {
                ZipCode = (string)q["ZipCode"], Latitude = (decimal?)q["Latitude"], Longitude = (decimal?)q["Longitude"], Distance = ((int?)q["Mileage"] ?? 10).ToString()
            });
            return found.List?.Select(p => new
            {
                Nabp = p.NABP, PharmacyName = p.Name, p.Address.Address1, p.Address.Address2, City = p.Address.City, StateAbbreviation = p.Address.State,
                p.Address.PostalCode, p.Address.Latitude, p.Address.Longitude, p.Distance
            }) ?? Enumerable.Empty<object>();
        }

        /// <summary>
        /// Each drug's generic and brand price (the drugs of its GPI) at each NABP asked for, with the app's partner discount
        /// (PricingResponseBM).
        /// </summary>
        object Pricing(JsonObject q)
        {
            var discount = _partner.Cards.partners.First(p => p.user == "CalsaRel").discount;
            var nabps = q["NABPs"]?.AsArray().Select(n => (string)n).ToList() ?? new List<string>();
            return new
            {
                DrugPricing = q["DrugsToPrice"].AsArray().Select(d =>
                {
                    var quantity = decimal.Parse((string)d["Quantity"], System.Globalization.CultureInfo.InvariantCulture);
                    var strengths = _partner.Drugs.SelectMany(drug => drug.forms.SelectMany(f => f.strengths).Where(x => x.gpi == (string)d["GPI"]).Select(x => (drug.isGeneric, x.unitPrice))).ToList();
                    decimal? Price(bool generic, ZalviDor.Pharmacy p) => strengths.Where(x => x.isGeneric == generic).Select(x => (decimal?)Math.Round(x.unitPrice * quantity * p.priceFactor * (1 - discount), 2)).FirstOrDefault();
                    return new
                    {
                        PharmacyPrices = _partner.Places.pharmacies.Where(p => nabps.Contains(p.nabp))
                            .Select(p => new { GenericPrice = Price(true, p), BrandPrice = Price(false, p), NABP = p.nabp }).ToList()
                    };
                }).ToList()
            };
        }

        // ---- the search tab: a signed-in user's drug searches, kept with the account, and the top searches counted from
        // every account's searches ----
        static void MapSearch(RouteGroupBuilder api, PharmacyApi s)
        {
            api.MapPost("/secure/app/user/v3/save/search", (HttpRequest r, long accountId, JsonObject search) => s.Secure(r, () =>
            {
                if (!(s.FindById(accountId)?.Account["RecentSearches"] is JsonArray searches))
                    return Results.NotFound();
                search["DrugSearchId"] = searches.Count + 1;
                searches.Add(search);
                return Results.Ok(searches);
            }));
            api.MapGet("/secure/drug/topsearches", (HttpRequest r) => s.Secure(r, () => Results.Ok(s.State.Accounts
                .SelectMany(a => a.Account["RecentSearches"]?.AsArray() ?? new JsonArray()).Select(x => (string)x["DrugName"])
                .GroupBy(n => n, StringComparer.OrdinalIgnoreCase).OrderByDescending(g => g.Count()).Select(g => g.Key).Take(5))));
        }
    }
}
