// Stand-in for the Prisatix monitoring agent: its message handler traces nothing and sends each
// request as a plain handler does.
using System.Net.Http;

namespace Prisatix.Xamarin
{
    public class Agent
    {
        public static Agent Instance { get; } = new Agent();

        public HttpMessageHandler GetHttpMessageHandler() => new HttpClientHandler();
    }
}
