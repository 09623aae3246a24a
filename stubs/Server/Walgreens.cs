// Stand-in for the Walgreens services that the pharmacy app calls: mweb5url, which checks the app's key and affiliate
// id and issues a token for one visit of the landing page, and the landing page that the app's web view posts a refill
// (by Rx number) or a transfer (patient, phone numbers, bottle photo) to. The page records the request and links back
// to the app through the callback scheme that was posted. Affiliates and prescriptions are seeded from
// data/walgreens.json.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StubServer
{
    public class Walgreens
    {
        public class Affiliate { public string ApiKey, AffId, Template; public int UploadLimit; }
        public class Prescription { public string RxNo, Drug, Store; public int RefillsLeft; }
        public class Data { public List<Affiliate> Affiliates; public List<Prescription> Prescriptions; }

        public Data State { get; }
        /// <summary>Tokens issued and not used yet, with the affiliate each was issued to.</summary>
        public Dictionary<string, Affiliate> Tokens { get; } = new Dictionary<string, Affiliate>();
        /// <summary>The refills and transfers posted, as posted (a transfer's photo as its size in bytes).</summary>
        public List<JsonObject> Refills { get; } = new List<JsonObject>();
        public List<JsonObject> Transfers { get; } = new List<JsonObject>();

        public Walgreens()
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
            State = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(Server.DataFolder, "walgreens.json")), options);
        }

        public static void Map(WebApplication app, Walgreens s)
        {
            var services = app.MapGroup("/{host:regex(^services(-qa)?\\.walgreens\\.com$)}");
            services.MapPost("/api/util/mweb5url", (string host, JsonObject r) => { lock (s) return s.Token(host, r); });
            services.MapPost("/mweb5/landing", async (HttpRequest r) =>
            {
                var body = JsonNode.Parse(await new StreamReader(r.Body).ReadToEndAsync()).AsObject();
                lock (s) return s.Landing(body);
            });
        }

        IResult Token(string host, JsonObject r)
        {
            var affiliate = State.Affiliates.FirstOrDefault(a => a.ApiKey == (string)r["apiKey"] && a.AffId == (string)r["affId"]);
            if (affiliate == null)
                return Results.Ok(new { err = "Invalid apiKey or affId" });
            var token = System.Guid.NewGuid().ToString("N");
            Tokens[token] = affiliate;
            return Results.Ok(new { landingUrl = $"https://{host}/mweb5/landing", affiliate.Template, uploadLimit = affiliate.UploadLimit.ToString(), token });
        }

        /// <summary>The page for a refill (act chkExpRx) or a transfer (act transferRxHome), with one link back to the app.</summary>
        IResult Landing(JsonObject p)
        {
            string V(string key) => (string)p[key] ?? "";
            var type = V("appId") == "transferByScan" ? "transfer" : "refill";
            IResult Page(string title, string text, string action) => Results.Content(
                $"<html><body><h1>{E(title)}</h1><p>{E(text)}</p><a href=\"{E(V("appCallBackScheme"))}?type={type}&amp;action={action}\">"
                + (action == "success" ? "Done" : "Back to the app") + "</a></body></html>", "text/html");

            if (!Tokens.Remove(V("token"), out var affiliate) || affiliate.AffId != V("affId") || affiliate.Template != V("template"))
                return Page("Session expired", "Your session has expired. Please try again.", "error");
            if (V("act") == "chkExpRx")
            {
                var rx = State.Prescriptions.FirstOrDefault(x => x.RxNo == V("rxNo").Trim());
                if (rx == null)
                    return Page("Refill", $"We could not find Rx {V("rxNo")}.", "error");
                if (rx.RefillsLeft == 0)
                    return Page("Refill", $"Rx {rx.RxNo} has no refills left. Please ask your doctor for a new prescription.", "error");
                rx.RefillsLeft--;
                Refills.Add(new JsonObject { ["rxNo"] = rx.RxNo, ["drug"] = rx.Drug, ["store"] = rx.Store });
                return Page("Refill requested", $"Your refill of {rx.Drug} (Rx {rx.RxNo}) will be ready at {rx.Store}.", "success");
            }
            var image = System.Convert.FromBase64String(V("rxImg"));
            var fields = new[] { "fname", "lname", "dob", "phoneNbr", "pharmacyNbr" };
            if (V("act") != "transferRxHome" || fields.Any(f => V(f).Trim() == ""))
                return Page("Transfer", "Please fill in your name, date of birth and phone numbers.", "error");
            if (image.Length == 0 || image.Length > affiliate.UploadLimit)
                return Page("Transfer", "The photo of the bottle could not be used. Please take another one.", "error");
            var transfer = new JsonObject { ["rxImgBytes"] = image.Length };
            foreach (var f in fields)
                transfer[f] = V(f);
            Transfers.Add(transfer);
            return Page("Transfer requested", $"Thanks, {V("fname")}. We will call your pharmacy at {V("pharmacyNbr")} for your prescription "
                + $"and call you at {V("phoneNbr")} when it is ready.", "success");
        }

        static string E(string s) => WebUtility.HtmlEncode(s);
    }
}
