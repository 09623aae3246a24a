/*
 * Tests how WebCaller and AuthWebApiCaller turn a call on ITestApi into an HTTP request. The
 * caller finds the call's route in TestRoutes by method name, and the echo server answers with an
 * Echo holding what it received. Tests then compare its method, path, query, body and
 * Authorization value with what the route should produce. Echo.Hits and Echo.Tokens are static
 * counters kept across tests, so tests read them per key or against a value taken first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using App.Common.WebApi;
using Xunit;

namespace App.Common.Tests
{
    /// <summary>
    /// Each method name is a key in TestRoutes.Routes, except Unrouted, which has no entry.
    /// </summary>
    public interface ITestApi : IWebApiServiceInterface
    {
        Task<Echo> Card(int id, string grp, string memNo);
        Task<Echo> Search(int max, string query);
        Task<Echo> SaveSearch(long accountId, Item search);
        Task<Echo> Replace(Item item, string tag);
        Task<Echo> Broken();
        Task<Echo> Flaky(string key);
        Task<Echo> Unrouted();
    }

    public class TestRoutes : IWebApiRoutes
    {
        public string Url => "https://echo.test";
        public string User => "FW_AppUser";
        public string Pass => "secret";
        /// <summary>
        /// In a route, {0} is filled in the path by argument position, and each {name} in the query
        /// part becomes name=value from the parameter of that name. ContentBodyParameterIndex names
        /// the argument sent as the JSON body.
        /// </summary>
        public Dictionary<string, RouteInfo> Routes { get; } = new Dictionary<string, RouteInfo>
        {
            { "Token", new RouteInfo { Method = HttpMethod.Post, Route = "token", ContentBodyParameterIndex = 0 } },
            { "Card", new RouteInfo { Method = HttpMethod.Get, Route = "card/{0}?{grp}{memNo}" } },
            { "Search", new RouteInfo { Method = HttpMethod.Get, Route = "search?index=rx&{max}{query}" } },
            { "SaveSearch", new RouteInfo { Method = HttpMethod.Post, Route = "save/search?{accountId}", ContentBodyParameterIndex = 1 } },
            { "Replace", new RouteInfo { Method = HttpMethod.Put, Route = "replace?{tag}" } },
            { "Broken", new RouteInfo { Method = HttpMethod.Get, Route = "broken" } },
            { "Flaky", new RouteInfo { Method = HttpMethod.Get, Route = "flaky/{0}" } },
        };
    }

    /// <summary>
    /// The rules that every service call rests on, against the echo server.
    /// </summary>
    public class CallerRuleTests
    {
        readonly WebCaller<ITestApi> _caller;

        public CallerRuleTests()
        {
            // Points the calls at the echo server before the caller is built.
            Servers.UseEcho();
            _caller = new WebCaller<ITestApi>(new TestRoutes());
        }

        [Fact]
        public async Task RouteFillsPathPlaceholdersThenNamedQueryValues()
        {
            var full = await _caller.CallMethodAsync(a => a.Card(5, "FAM700", "FW1"));
            // A null argument still yields its name, with an empty value.
            var withNull = await _caller.CallMethodAsync(a => a.Card(5, null, "FW1"));
            // The test expects &, + and # in a value to be escaped as %26, %2B and %23, with the
            // route's literal index=rx& kept ahead of the named values.
            var search = await _caller.CallMethodAsync(a => a.Search(5, "a&b+c#d"));

            Assert.Equal(("GET", "card/5", "?grp=FAM700&memNo=FW1"), (full.Method, full.Path, full.Query));
            Assert.Equal("?grp=&memNo=FW1", withNull.Query);
            Assert.Equal("?index=rx&max=5&query=a%26b%2Bc%23d", search.Query);
        }

        [Fact]
        public async Task TheBodyIndexPicksTheArgumentSentAsJson()
        {
            // Index 1 sends the Item as the body, while accountId (argument 0) still goes into the
            // query.
            var post = await _caller.CallMethodAsync(a => a.SaveSearch(42, new Item { Name = "lipitor" }));
            var put = _caller.CallMethod(a => a.Replace(new Item { Name = "x" }, "new"));

            Assert.Equal(("POST", "save/search", "?accountId=42", "{\"Name\":\"lipitor\"}"), (post.Method, post.Path, post.Query, post.Body));
            Assert.Equal(("PUT", "?tag=new", "{\"Name\":\"x\"}"), (put.Method, put.Query, put.Body));
        }

        [Fact]
        public async Task AFailedCallGivesTheDefaultUnlessAskedToRethrow()
        {
            Assert.Null(await _caller.CallMethodAsync(a => a.Broken()));
            Assert.Null(_caller.CallMethod(a => a.Broken()));
            // Without rethrowException, an unrouted call yields the default; with it, the route
            // lookup's KeyNotFoundException reaches the caller.
            Assert.Null(await _caller.CallMethodAsync(a => a.Unrouted()));
            await Assert.ThrowsAsync<KeyNotFoundException>(() => _caller.CallMethodAsync(a => a.Unrouted(), rethrowException: true));
        }

        [Fact]
        public async Task AThrowingSendIsRetriedOnce()
        {
            // Both keys end at 2 hits. "once" gets its answer on the retry, while "down" still
            // fails after its single retry and yields null.
            var once = await _caller.CallMethodAsync(a => a.Flaky("once"));
            var down = await _caller.CallMethodAsync(a => a.Flaky("down"));

            Assert.Equal(("flaky", 2), (once.Method, Echo.Hits["once"]));
            Assert.Null(down);
            Assert.Equal(2, Echo.Hits["down"]);
        }

        /// <summary>
        /// A caller whose two token fetches, its constructor's and an awaited one, have both reached
        /// the server.
        /// </summary>
        static async Task<AuthWebApiCaller<ITestApi>> AuthCaller(DateTime tokenExpiration)
        {
            // This is the expiry the echo stamps on each token it hands out.
            Echo.TokenExpiration = tokenExpiration;
            var before = Echo.Tokens;
            var caller = new AuthWebApiCaller<ITestApi>(new TestRoutes());
            await caller.InitializeToken();
            // The constructor's fetch is not awaited here, so this waits up to 30 s for both
            // fetches to be counted; otherwise a late one could land inside a test's token count.
            SpinWait.SpinUntil(() => Echo.Tokens == before + 2, 30000);
            return caller;
        }

        [Fact]
        public async Task AuthCallerRenewsATokenBeforeItExpiresAndReusesAValidOne()
        {
            var valid = await AuthCaller(DateTime.Now.AddHours(1));
            var tokens = Echo.Tokens;
            // With an hour of validity, neither call fetches a token. The query encoding still
            // applies with a token attached: "g&h" arrives as g%26h.
            var first = await valid.CallMethodAsync(a => a.Card(1, "g&h", "m"));
            var second = await valid.CallMethodAsync(a => a.Card(1, "g", "m"));

            Assert.Equal(tokens, Echo.Tokens);
            Assert.StartsWith("Bearer t", first.Auth);
            Assert.Equal("?grp=g%26h&memNo=m", first.Query);
            Assert.StartsWith("Bearer t", second.Auth);

            // each token the server hands out now has half a minute left, so each call fetches a new one
            var expiring = await AuthCaller(DateTime.Now.AddSeconds(30));
            tokens = Echo.Tokens;
            var refreshed = await expiring.CallMethodAsync(a => a.Card(1, "g", "m"));

            // One fetch is for this async call; the synchronous CallMethod below adds one more.
            Assert.Equal(tokens + 1, Echo.Tokens);
            Assert.StartsWith("Bearer t", refreshed.Auth);
            Assert.StartsWith("Bearer t", expiring.CallMethod(a => a.Card(1, "g", "m")).Auth);
            Assert.Equal(tokens + 2, Echo.Tokens);
        }
    }
}
