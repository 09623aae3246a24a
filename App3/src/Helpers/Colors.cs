using Xamarin.Forms;

namespace App3
{
    /// <summary>
    /// The app's colours.
    /// </summary>
    public static class Colors
    {
        public static readonly Color Blue = Color.FromHex("#1565C0");
        public static readonly Color Orange = Color.FromHex("#F57C00");
        public static readonly Color DarkOrange = Color.FromHex("#E65100");
        public static readonly Color LightGray = Color.FromHex("#E0E0E0");
        public static readonly Color Gray = Color.FromHex("#F5F5F5");
        public static readonly Color Gray2 = Color.FromHex("#BDBDBD");
        public static readonly Color DarkGray = Color.FromHex("#616161");
        public static readonly Color GreyBorder = Color.FromHex("#CCCCCC");
        public static readonly Color Separator = Color.FromHex("#DDDDDD");
        public static readonly Color Background = Color.FromHex("#FAFAFA");
        public static readonly Color TextColor = Color.FromHex("#212121");
        public static readonly Color Error = Color.FromHex("#D32F2F");
    }
}
