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
        static readonly Lazy<string> _stub = new Lazy<string>(() => Start(StubServer.Server.Build(new string[0])));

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
