namespace App3.Resources {
    // The strongly typed part of Strings.resx that the code reads by name (the rest is read by key).
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("App3.Resources.Strings", typeof(Strings).Assembly));

        internal static string Search_PharmLocationFormat => ResourceManager.GetString("Search_PharmLocationFormat");
        internal static string Search_PharmLocationFormatZip => ResourceManager.GetString("Search_PharmLocationFormatZip");
        internal static string Text_OtherSavings => ResourceManager.GetString("Text_OtherSavings");
        internal static string Text_ViewMyAccount => ResourceManager.GetString("Text_ViewMyAccount");
        internal static string Text_ViewSavedMeds => ResourceManager.GetString("Text_ViewSavedMeds");
    }
}
