/*
 * Builds the list cells for the search home page in code: a coupon row with a name and a chevron,
 * a coupon section header with a separator, and a tappable recent-drug row. Each factory returns a
 * new ViewCell whose views bind to that cell's BindingContext, and fonts are looked up through
 * FindStaticResource.
 */
using App3.Behaviors;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    public partial class SearchHome : ContentPage
    {
        /// <summary>
        /// Checks the page's own dictionary first, then falls back to the application dictionary,
        /// whose indexer throws if the key is missing there too.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private ViewCell CreateCouponCell()
        {
            var grid = new Grid
            {
                Padding = new Thickness(10, 8),
                RowSpacing = 2
            };
            // The star column takes all remaining width for the name, while the auto column sizes
            // to the chevron.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var nameLabel = new Label
            {
                FontFamily = (string)FindStaticResource("Medium"),
                FontSize = 14,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "CouponName");
            Grid.SetColumn(nameLabel, 0);
            grid.Children.Add(nameLabel);

            var chevron = new SvgCachedImage
            {
                Source = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("resource://App3.Svg.icon.chevron.svg"),
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(chevron, 1);
            grid.Children.Add(chevron);

            return new ViewCell { View = grid };
        }

        private ViewCell CreateCouponHeaderCell()
        {
            var stack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Spacing = 0
            };

            // The header text is fixed rather than bound, so every header cell shows the same
            // caption.
            var headerLabel = new Label
            {
                Text = "CO-PAY ASSISTANCE AND TRIAL OFFERS",
                FontFamily = (string)FindStaticResource("Medium"),
                TextColor = Colors.Blue,
                FontSize = 14,
                Margin = new Thickness(10, 25, 15, 10)
            };
            stack.Children.Add(headerLabel);

            var separator = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = Colors.Separator
            };
            stack.Children.Add(separator);

            return new ViewCell { View = stack };
        }

        private ViewCell CreateRecentDrugCell()
        {
            var grid = new Grid
            {
                BackgroundColor = Color.White
            };

            var tap = new TapGestureRecognizer();
            // The command is bound through the element named "Root", so the tap reaches the page's
            // context rather than the row's item.
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.SelectedRecentDrugCommand", source: this.FindByName<object>("Root")));
            // "." passes the tapped row's whole item as the command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            grid.GestureRecognizers.Add(tap);
            // Attaches HighlightItemBehavior to the row's grid.
            grid.Behaviors.Add(new HighlightItemBehavior());

            var drugLabel = new Label
            {
                Margin = new Thickness(20, 5, 0, 5),
                FontSize = 14
            };
            // Binding to "." shows the item itself as text.
            drugLabel.SetBinding(Label.TextProperty, ".");
            grid.Children.Add(drugLabel);

            return new ViewCell { View = grid };
        }
    }
}
