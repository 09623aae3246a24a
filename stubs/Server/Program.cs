// Stand-in for every web service that the apps call (DESIGN.md): one ASP.NET Core program where a
// request for https://host/path arrives as /host/path. State lives in memory, seeded from data/.
using Microsoft.AspNetCore.Builder;

namespace StubServer
{
    public static class Server
    {
        public static string DataFolder => System.IO.Path.Combine(System.AppContext.BaseDirectory, "data");

        /// <summary>
        /// Builds the server with every service's routes; tests start it on a free loopback port.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            ZalviDor.Map(app, new ZalviDor());
            AgendaFacil.Map(app, new AgendaFacil());
            Colegios.Map(app, new Colegios());
            PharmacyApi.Map(app, new PharmacyApi());
            School.Map(app, new School());
            Walgreens.Map(app, new Walgreens());
            return app;
        }

        /// <summary>The bearer token the request carries, or "" without one.</summary>
        public static string Bearer(Microsoft.AspNetCore.Http.HttpRequest r)
        {
            var header = r.Headers.Authorization.ToString();
            return header.StartsWith("Bearer ") ? header.Substring(7) : "";
        }

        /// <summary>Writes a mail or text message that a service sends (to whom, and the text) to the console log.</summary>
        public static void Sent(string to, string text) => System.Console.WriteLine("sent to " + to + ": " + text);

        public static void Main(string[] args) => Build(args).Run();
    }
}
