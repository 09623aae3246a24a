// Example of App.Common: its caller for the partner's AMP API, built as the pharmacy builds it (CardService), called
// against the stand-in server. Start the server (README), then, from the project's root:
//   APP3_SERVER=http://127.0.0.1:5080/ dotnet run examples/AmpApi.cs [start of a drug name]
// It prints the drug-name autocomplete's hits, then makes a discount card through the contact service and prints the
// card image that the AMP API gives for it.
#:project ../App.Common/App.Common.csproj
using App.Common.WebApi;
using App.Common.ZalviDor;
using App.Common.ZalviDor.Models;

if (Environment.GetEnvironmentVariable("APP3_SERVER") == null) { Console.WriteLine("set APP3_SERVER to the stand-in server, e.g. http://127.0.0.1:5080/"); return 1; }

var amp = new WebCaller<IAmpApi>(new AmpApiRoutes { Url = "https://webapi.zalvidor.com/api/" });
foreach (var hit in await amp.CallMethodAsync(a => a.ElasticSearch(5, args.Length > 0 ? args[0] : "ator")))
    Console.WriteLine($"{hit.display_name}: SEO name {hit.seo_name}, NDC {hit.ndc}");

var contacts = new WebCaller<IContactServiceApi>(new ContactServiceRoutes { Url = "https://api.zalvidor.com/services/v1_0/Public/ContactService.svc/" });
var request = new ContactRequest { PartnerUsername = "CalsaRel", ContactValues = new ContactValues { ContactTypeId = 93 } };
var card = (await contacts.CallMethodAsync(c => c.AddContact(request))).Contacts[0];
var image = await amp.CallMethodAsync(a => a.GetCardImage(card.ContactId, card.GroupNumber, card.MemberNumber));
Console.WriteLine($"card {card.ContactId} (group {card.GroupNumber}, member {card.MemberNumber}): {image.Result}");
return 0;
