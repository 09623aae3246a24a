/*
 * Looks up localized strings from the App3.Resources.Strings resources in this assembly. The
 * resource manager is created lazily once and then shared by all instances.
 */
using System.Reflection;
using System.Resources;
using App3.Interfaces;

namespace App3.Services
{
    public class LocalizedResource : ILocalizedResource
    {
        private const string _resourceId = "App3.Resources.Strings";

        private static readonly System.Lazy<ResourceManager> _resourceManager
            = new System.Lazy<ResourceManager>(() => new ResourceManager(_resourceId, IntrospectionExtensions.GetTypeInfo(typeof(LocalizedResource)).Assembly));

        public string GetString(string key)
        {
            // A null key returns an empty string. A key with no resource returns the key itself,
            // e.g. "Welcome".
            if (key == null) return string.Empty;
            var value = _resourceManager.Value.GetString(key);
            if (value == null) value = key;

            return value;
        }
    }
}
