/*
 * Builds a 50-unit-high list cell that shows a location SVG icon beside a text label. Both
 * controls bind through Root's BindingContext rather than the cell's own, so every cell made here
 * shows the same location data.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

using Prism.Navigation;

using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;

using App.Common;


namespace App3.Views
{
	public partial class SearchHome : ContentPage
    {
        private ViewCell CreateLocationCell()
        {
            var icon = new SvgCachedImage
            {
                HeightRequest = 18d,
                VerticalOptions = LayoutOptions.Center
            };
            // The binding path starts at Root, so the SVG's string replacements come from the
            // page-level LocationReplaceMap.
            icon.SetBinding(SvgCachedImage.ReplaceStringMapProperty, new Binding("BindingContext.LocationReplaceMap", source: Root));
            // The icon source is set once from an embedded resource path, not bound, so only its
            // replacements vary.
            icon.SetValue(CachedImage.SourceProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://App3.Svg.icon.location.svg"));

            var locationLabel = new Label
            {
                TextColor = Colors.Blue,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The text also comes from Root's BindingContext, so the label updates when
            // LocationText changes there.
            locationLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.LocationText", source: Root));

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 10d,
                Padding = new Thickness(10d, 0d),
                HeightRequest = 50d
            };
            layout.Children.Add(icon);
            layout.Children.Add(locationLabel);

            return new ViewCell { View = layout };
        }
    }
}
