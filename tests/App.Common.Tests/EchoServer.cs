/*
 * Hosts a small in-process HTTP app that reports back what a caller sent, so tests can check the
 * caller's rules. Servers switches the shared test target between the stub server and this app,
 * which starts once on first use. The token route hands out numbered tokens with a settable
 * expiration. The broken route always answers 500. The flaky route drops the connection once per
 * key. Every other path under /echo.test/ is answered with the method, path, query, body and
 * Authorization header it received.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using App.Common.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using TestSupport;

namespace App.Common.Tests
{
    /// <summary>
    /// The stub server for the service calls, and a small echo server for the caller's rules; a test
    /// points APP3_SERVER at the one it calls.
    /// </summary>
    public static class Servers
    {
        /// <summary>
        /// Lazy builds and starts the echo app only on the first UseEcho, and every later call gets
        /// the same address.
        /// </summary>
        static readonly Lazy<string> _echo = new Lazy<string>(() => StubServerHost.Start(Echo.Build()));

        public static void UseStub() => StubServerHost.UseStub();
        public static void UseEcho() => StubServerHost.Use(_echo.Value);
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

        /// <summary>
        /// Tokens is static and never reset here, so its count carries across tests in the same
        /// process.
        /// </summary>
        public static int Tokens;
        /// <summary>
        /// This value is returned unchanged with every token, so a test controls expiry by setting
        /// it before the caller asks for a token.
        /// </summary>
        public static DateTime TokenExpiration;
        public static readonly ConcurrentDictionary<string, int> Hits = new ConcurrentDictionary<string, int>();

        public static WebApplication Build()
        {
            var app = StubServerHost.NewApp();
            // Interlocked.Increment gives concurrent token requests distinct numbers: the first
            // gets "t1" and the next "t2".
            app.MapPost("/echo.test/token", () => new { Token = "t" + System.Threading.Interlocked.Increment(ref Tokens), Expiration = TokenExpiration });
            app.MapGet("/echo.test/broken", () => Results.Json(new Echo { Method = "broken" }, statusCode: 500));
            app.MapGet("/echo.test/flaky/{key}", (string key, HttpContext context) =>
            {
                // AddOrUpdate returns the new count, so the first request for a key is aborted and
                // the second is answered. The key "down" is aborted every time. Hits is never
                // cleared, so a key fails only once per process.
                if (Hits.AddOrUpdate(key, 1, (k, n) => n + 1) == 1 || key == "down")
                    context.Abort();
                return new Echo { Method = "flaky" };
            });
            // The more specific routes above take precedence over this catch-all, which answers
            // any method. Query keeps its leading "?".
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
