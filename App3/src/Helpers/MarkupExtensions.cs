using App3.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3
{
    /// <summary>
    /// The text of a key of the Strings resources: {local:String Text=Key}.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public class String : IMarkupExtension
    {
        public string Text { get; set; }

        public object ProvideValue(System.IServiceProvider serviceProvider) => new LocalizedResource().GetString(Text);
    }

    /// <summary>
    /// The same as String, under the name some pages use.
    /// </summary>
    public class Translate : String
    {
    }

    /// <summary>
    /// An image file of the app, in a folder of its images: {local:Image File=close.png, Folder=icon}.
    /// </summary>
    public class Image : IMarkupExtension
    {
        public string File { get; set; }
        public string Folder { get; set; }

        public object ProvideValue(System.IServiceProvider serviceProvider) =>
            (FileImageSource)ImageSource.FromFile(string.IsNullOrEmpty(Folder) ? File : Folder + "/" + File);
    }

    /// <summary>
    /// Effects drawn by the platform renderers: rounded clipping, a drop shadow, padding inside the safe area.
    /// </summary>
    public class MaskingEffect : RoutingEffect
    {
        public MaskingEffect() : base("App3.MaskingEffect") { }
    }

    public class ShadowEffect : RoutingEffect
    {
        public ShadowEffect() : base("App3.ShadowEffect") { }

        public Color Color { get; set; }
        public double Radius { get; set; }
        public double DistanceX { get; set; }
        public double DistanceY { get; set; }
    }

    public class SafeAreaPaddingEffect : RoutingEffect
    {
        public SafeAreaPaddingEffect() : base("App3.SafeAreaPaddingEffect") { }
    }
}
