namespace App3.Resources
{
    /// <summary>
    /// Keys of values kept in preferences files.
    /// </summary>
    public static class PreferenceKeys
    {
        public const string EnabledGeofence = "EnabledGeofence";
    }
}
