/*
 * Lays out a grid with a main view and a chevron image on the first row and an expanded view below
 * them that fades in and out when tapped. Setting MainView or ExpandedView to a non-null value
 * rebuilds the children through Render, which starts the expanded view hidden and routes taps on
 * the main view and the chevron to OnTap. OnTap fades the expanded view and rotates the chevron,
 * and the animation callbacks update the shared _isExpanded flag once each fade ends.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using System.Linq;
using Xamarin.Forms;

namespace App3.CustomControls
{
    public class ExpandableContentView : Grid
    {
        /// <summary>
        /// Re-renders only for non-null values, so setting MainView to null leaves the existing
        /// children in place.
        /// </summary>
        private static void MainViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                var view = (ExpandableContentView)bindable;

                view.Render();
            }
        }

        public static readonly BindableProperty MainViewProperty =
            BindableProperty.Create(nameof(MainView), typeof(View), typeof(ExpandableContentView), null, BindingMode.Default, null, MainViewPropertyChanged);

        public View MainView
        {
            get { return (View)GetValue(MainViewProperty); }
            set { SetValue(MainViewProperty, value); }
        }

        private static void ExpandedViewPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                var view = (ExpandableContentView)bindable;

                view.Render();
            }
        }

        public static readonly BindableProperty ExpandedViewProperty =
            BindableProperty.Create(nameof(ExpandedView), typeof(View), typeof(ExpandableContentView), null, BindingMode.Default, null, ExpandedViewPropertyChanged);

        public View ExpandedView
        {
            get { return (View)GetValue(ExpandedViewProperty); }
            set { SetValue(ExpandedViewProperty, value); }
        }

        private SvgCachedImage _imageView;
        private bool _isExpanded = false;

        public ExpandableContentView()
        {
            // Row 0 holds the main view and chevron, row 1 the expanded view; both size to
            // content, so the hidden expanded view takes no height.
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition {Height = new GridLength(1, GridUnitType.Auto) },
                new RowDefinition {Height = new GridLength(1, GridUnitType.Auto) }
            };

            // Column 0 takes the remaining width for the main view; column 1 fits the 30-wide
            // chevron plus its 15 right margin.
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star) },
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto) }
            };

            ColumnSpacing = 0;
            RowSpacing = 0;

            // Rotation 90 is the collapsed pose; OnTap turns it to 270 on opening and back to 90
            // on closing.
            _imageView = new SvgCachedImage
            {
                Source = "resource://App3.Svg.icon.chevron.svg",
                Rotation = 90,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 30,
                Margin = new Thickness { Right = 15}
            };

            _imageView.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(OnTap) });
        }

        private void OnTap(object obj)
        {
            // _isExpanded changes only when a fade finishes, so a second tap during an opening
            // fade runs the opening branch again.
            if (_isExpanded)
            {
                // Fades opacity from 1 to 0 over 250 ms in 16 ms steps; OnFinishClosing then hides
                // the view.
                ExpandedView.Animate("MischiefManaged", (o) => ExpandedView.Opacity = o, 1, 0, 16, 250, Easing.CubicIn, OnFinishClosing);
                _imageView.RotateTo(90, 250, Easing.CubicIn);
            }

            else
            {
                // Made visible before the fade so the rise from 0 to 1 opacity can be seen.
                ExpandedView.IsVisible = true;
                ExpandedView.Animate("OpenSesame", (o) => ExpandedView.Opacity = o, 0, 1, 16, 250, Easing.CubicIn, OnFinishOpening);
                _imageView.RotateTo(270, 250, Easing.CubicIn);
            }


        }

        private void OnFinishClosing(double arg1, bool arg2)
        {
            ExpandedView.IsVisible = false;
            _isExpanded = false;
        }

        private void OnFinishOpening(double arg1, bool arg2)
        {
            _isExpanded = true;
        }

        public void Render()
        {
            Children.Clear();

            if (MainView != null)
            {
                // Adds a tap handler only when MainView has no recognizers, so repeated renders do
                // not stack handlers.
                if(!MainView.GestureRecognizers.Any())
                {
                    MainView.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(OnTap) });
                }
                Children.Add(MainView);
            }

            Children.Add(_imageView,1,0);

            if(ExpandedView != null)
            {
                // Reset to transparent and hidden so every render starts collapsed.
                ExpandedView.Opacity = 0;
                ExpandedView.IsVisible = false;
                Children.Add(ExpandedView, 0, 1);
                // Spanning both columns gives the expanded view the full width, including under
                // the chevron.
                Grid.SetColumnSpan(ExpandedView, 2);
            }
        }
    }
}
