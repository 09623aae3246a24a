// Stand-in for the App Center SDK: no service is reached. Events are traced, errors go to standard error, and the
// install id and the push switch live for the run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly Guid InstallId = Guid.NewGuid();
        internal static string UserId;

        /// <summary>
        /// The app secret is ignored here, unlike App Center, which starts its services with it.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) => Start(services);

        public static void Start(params Type[] services)
        {
            if (services.Contains(typeof(Push.Push)))
                Push.Push.Enabled = true;
        }

        public static void SetUserId(string userId) => UserId = userId;

        public static Task<Guid?> GetInstallIdAsync() => Task.FromResult<Guid?>(InstallId);
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null) =>
            Trace.WriteLine("event " + name + (properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value))));
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class Crashes
    {
        /// <summary>
        /// The properties are dropped here, while App Center attaches them to the error report.
        /// </summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) =>
            Console.Error.WriteLine("error (user " + AppCenter.UserId + "): " + exception);
    }
}

namespace Microsoft.AppCenter.Push
{
    public class Push
    {
        internal static bool Enabled;

        public static Task<bool> IsEnabledAsync() => Task.FromResult(Enabled);

        public static Task SetEnabledAsync(bool enabled)
        {
            Enabled = enabled;
            return Task.CompletedTask;
        }
    }
}
