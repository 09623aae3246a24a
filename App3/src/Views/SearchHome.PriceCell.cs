/*
 * Builds in code the list cell template for one pharmacy price: the price with an optional
 * lowest-price stamp and text on top, the pharmacy name under it, and distance plus a chevron at
 * the right. Every visible value and each visibility switch is bound to the row's binding context
 * (Price, Name, PharmacyData.Distance, IsSkeleton, IsLowestPrice, HasPrice). That lets the same
 * cell show grey placeholder boxes while an item is a skeleton and real data once loaded. Fonts
 * are looked up through page-then-application resources, and SVG icons come from embedded resource
 * paths.
 */
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    public partial class SearchHome : ContentPage
    {
        #region <Constructors>       
        #endregion

        #region <methods>
        private DataTemplate CreatePharmacyPriceTemplate()
        {
            // The factory lambda runs once per cell the list needs, so each row gets its own view
            // tree instead of sharing one set of views.
            return new DataTemplate(() => CreatePharmacyPriceCell());
        }

        private ViewCell CreatePharmacyPriceCell()
        {
            var grid = new Grid { Padding = new Thickness(10d, 8d) };
            // The star column takes all width the auto column leaves, so long names in the details
            // stack cannot push the distance column off screen.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var details = new StackLayout { Orientation = StackOrientation.Vertical };

            var priceRow = new StackLayout
            {
                Spacing = 5d,
                Orientation = StackOrientation.Horizontal
            };

            var priceLabel = new Label
            {
                FontFamily = (string)FindResource("Medium"),
                FontSize = 20d,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The "c" format uses the current culture's currency, e.g. a Price of 12.5 shows as
            // "$12.50" under en-US.
            priceLabel.SetBinding(Label.TextProperty, "Price", stringFormat: "{0:c}");
            priceRow.Children.Add(priceLabel);

            var priceSkeleton = new BoxView
            {
                BackgroundColor = Colors.LightGray,
                HeightRequest = 20d,
                WidthRequest = 75d
            };
            // This grey box is shown only while IsSkeleton is true, standing in for the price
            // until real data arrives.
            priceSkeleton.SetBinding(VisualElement.IsVisibleProperty, "IsSkeleton");
            priceRow.Children.Add(priceSkeleton);

            var lowestStamp = new SvgCachedImage
            {
                Source = SvgResource("resource://App3.Svg.icon.lowest.stamp.svg"),
                WidthRequest = 16d,
                VerticalOptions = LayoutOptions.Center
            };
            lowestStamp.SetBinding(VisualElement.IsVisibleProperty, "IsLowestPrice");
            priceRow.Children.Add(lowestStamp);

            var lowestLabel = new Label
            {
                Text = (string)((IMarkupExtension)new String { Text = "Text_LowestPrice" }).ProvideValue(null),
                TextColor = Colors.Blue,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 16d
            };
            lowestLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLowestPrice");
            priceRow.Children.Add(lowestLabel);

            details.Children.Add(priceRow);

            var nameRow = new StackLayout { Orientation = StackOrientation.Horizontal };
            Grid.SetRow(nameRow, 1);

            var nameLabel = new Label();
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameRow.Children.Add(nameLabel);

            var nameSkeleton = new BoxView
            {
                BackgroundColor = Colors.LightGray,
                HeightRequest = 12d,
                WidthRequest = 150d
            };
            nameSkeleton.SetBinding(VisualElement.IsVisibleProperty, "IsSkeleton");
            nameRow.Children.Add(nameSkeleton);

            details.Children.Add(nameRow);
            grid.Children.Add(details);

            var distanceRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            // Column 1 is the auto column, so this row sits at the right edge beside the details
            // stack.
            Grid.SetColumn(distanceRow, 1);

            var distanceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The dotted path reads Distance from the item's PharmacyData; e.g. 1.234 shows as
            // "1.23 mi".
            distanceLabel.SetBinding(Label.TextProperty, "PharmacyData.Distance", stringFormat: "{0:0.00} mi");
            distanceRow.Children.Add(distanceLabel);

            var distanceSkeleton = new BoxView
            {
                BackgroundColor = Colors.LightGray,
                HeightRequest = 14d,
                WidthRequest = 50d
            };
            distanceSkeleton.SetBinding(VisualElement.IsVisibleProperty, "IsSkeleton");
            distanceRow.Children.Add(distanceSkeleton);

            var chevron = new SvgCachedImage
            {
                Source = SvgResource("resource://App3.Svg.icon.chevron.svg"),
                HeightRequest = 30d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            // The chevron appears only for items where HasPrice is true.
            chevron.SetBinding(VisualElement.IsVisibleProperty, "HasPrice");
            distanceRow.Children.Add(chevron);

            grid.Children.Add(distanceRow);

            return new ViewCell { View = grid };
        }

        private object FindResource(string key)
        {
            // The page's own dictionary is checked first and may be null, so it is guarded before
            // TryGetValue.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // The application dictionary indexer throws when the key is missing there as well, so
            // a missing key fails rather than returning null.
            return Application.Current.Resources[key];
        }

        private static ImageSource SvgResource(string path)
        {
            return (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString(path);
        }
        #endregion
    }
}
