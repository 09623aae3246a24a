using System;

namespace App.Common
{
    /// <summary>
    /// Points a service URL at this machine: with APP3_SERVER set (for example
    /// "http://127.0.0.1:5080/"), "scheme://host/path" becomes APP3_SERVER + "host/path".
    /// </summary>
    public static class ServerUrl
    {
        public static string Map(string url)
        {
            var server = Environment.GetEnvironmentVariable("APP3_SERVER");
            var start = url?.IndexOf("://") ?? -1;
            if (string.IsNullOrEmpty(server) || start < 0)
                return url;
            return server.TrimEnd('/') + "/" + url.Substring(start + 3);
        }
    }
}
