using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using App.Common.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Common.Tests
{
    /// <summary>
    /// The stub server, and a small echo server for the caller's rules, each started once in-process
    /// on a free loopback port; a test points APP3_SERVER at the one it calls.
    /// </summary>
    public static class Servers
    {
        static readonly Lazy<string> _stub = new Lazy<string>(() => Start(StubServer.Server.Build(new string[0])));
        static readonly Lazy<string> _echo = new Lazy<string>(() => Start(Echo.Build()));

        public static void UseStub() => Environment.SetEnvironmentVariable("APP3_SERVER", _stub.Value);
        public static void UseEcho() => Environment.SetEnvironmentVariable("APP3_SERVER", _echo.Value);

        static string Start(WebApplication app)
        {
            app.Urls.Add("http://127.0.0.1:0");
            app.StartAsync().GetAwaiter().GetResult();
            return app.Urls.First() + "/";
        }
    }

    public class Item : BaseSerializableBM
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// What the echo server saw of a request.
    /// </summary>
    public class Echo
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public string Body { get; set; }
        public string Auth { get; set; }

        public static int Tokens;
        public static DateTime TokenExpiration;
        public static readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();

        public static WebApplication Build()
        {
            var app = WebApplication.CreateBuilder().Build();
            app.MapPost("/echo.test/token", () => new { Token = "t" + System.Threading.Interlocked.Increment(ref Tokens), Expiration = TokenExpiration });
            app.MapGet("/echo.test/broken", () => Results.Json(new Echo { Method = "broken" }, statusCode: 500));
            app.MapGet("/echo.test/flaky/{key}", (string key, HttpContext context) =>
            {
                if (Hits.AddOrUpdate(key, 1, (k, n) => n + 1) == 1 || key == "down")
                    context.Abort();
                return new Echo { Method = "flaky" };
            });
            app.Map("/echo.test/{**path}", async (string path, HttpRequest r) => new Echo
            {
                Method = r.Method,
                Path = path,
                Query = r.QueryString.Value,
                Body = await new StreamReader(r.Body).ReadToEndAsync(),
                Auth = r.Headers.Authorization
            });
            return app;
        }
    }
}
