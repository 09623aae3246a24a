using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestSupport
{
    /// <summary>
    /// Starts a server in-process on a free loopback port; the stub server once, for every test that
    /// points APP3_SERVER at it. Test projects include this file by link.
    /// </summary>
    public static class StubServerHost
    {
        /// <summary>No configuration file watchers: each one takes an inotify instance, of which a user has few,
        /// and tests start many servers.</summary>
        static readonly string[] Args = { "--hostBuilder:reloadConfigOnChange=false" };

        static readonly Lazy<string> _stub = new Lazy<string>(() => Start(StubServer.Server.Build(Args)));

        /// <summary>An empty server for a test to map the services it needs on.</summary>
        public static WebApplication NewApp() => WebApplication.CreateBuilder(Args).Build();

        public static string Url => _stub.Value;

        public static void Use(string url) => Environment.SetEnvironmentVariable("APP3_SERVER", url);

        public static void UseStub() => Use(Url);

        public static string Start(WebApplication app)
        {
            app.Urls.Add("http://127.0.0.1:0");
            app.StartAsync().GetAwaiter().GetResult();
            return app.Urls.First() + "/";
        }
    }
}
