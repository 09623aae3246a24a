/*
 * Builds a tappable checkbox out of a two-column grid: a bordered frame in the first column
 * holding either a glyph label or a round dot, and a text label or a caller-supplied view in the
 * second. Each bindable property either just stores its value or, through a static changed
 * callback, forwards it to the matching CLR setter, so XAML bindings and code-behind run the same
 * update methods. The frame's look comes from UpdateFrame (size, corners, border) and UpdateMark
 * (which content and glyph, mark size, opacity). SwitchChecked shows or hides that content and
 * recolours the frame. A tap runs Animate, which flips IsChecked mid-animation and then invokes
 * CheckChangedCommand.
 */
using System;
using Xamarin.Forms;

namespace App3.CustomControls
{
    /// <summary>
    /// The check state is not held separately: IsChecked reads the visibility of whatever is
    /// currently inside the outer frame.
    /// </summary>
    public class CheckBox : Grid
    {
        public enum CheckBoxType { Circle, Box, Squircle, Star, StarInCircle }

        /// <summary>
        /// The box type picks the frame corners and the content: Box and Star show glyphs, Circle
        /// shows a filled dot, and StarInCircle uses a star glyph in a round frame.
        /// </summary>
        public static readonly BindableProperty BoxTypeProperty =
            BindableProperty.Create("BoxType", typeof(CheckBoxType), typeof(CheckBox), CheckBoxType.Box, BindingMode.OneWay, null, BoxTypeChanged);
        public static readonly BindableProperty BoxSizeProperty =
            BindableProperty.Create("BoxSize", typeof(double), typeof(CheckBox), 25d, BindingMode.OneWay, null, BoxSizeChanged);
        public static readonly BindableProperty BoxBackgroundColorProperty =
            BindableProperty.Create("BoxBackgroundColor", typeof(Color), typeof(CheckBox), Colors.Blue);
        public static readonly BindableProperty BoxBorderColorProperty =
            BindableProperty.Create("BoxBorderColor", typeof(Color), typeof(CheckBox), Colors.GreyBorder);
        public static readonly BindableProperty MarkColorProperty =
            BindableProperty.Create("MarkColor", typeof(Color), typeof(CheckBox), Color.White, BindingMode.OneWay, null, MarkColorChanged);
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create("TextColor", typeof(Color), typeof(CheckBox), default(Color));
        public static readonly BindableProperty TextFontSizeProperty =
            BindableProperty.Create("TextFontSize", typeof(double), typeof(CheckBox));
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(CheckBox), string.Empty, BindingMode.OneWay, null, TextChanged);
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create("View", typeof(View), typeof(CheckBox), null, BindingMode.OneWay, null, ViewChanged);
        /// <summary>
        /// Two-way, so a tap that flips the state pushes the new value back to a bound source.
        /// </summary>
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create("IsChecked", typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay, null, IsCheckedChanged);
        public static readonly BindableProperty IsDisabledProperty =
            BindableProperty.Create("IsDisabled", typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay, null, IsDisabledChanged);
        /// <summary>
        /// When false, a tap on an already checked box is ignored, so the box can be checked but
        /// never unchecked by the user.
        /// </summary>
        public static readonly BindableProperty CanBeUnCheckedProperty =
            BindableProperty.Create("CanBeUnChecked", typeof(bool), typeof(CheckBox), true, BindingMode.TwoWay);
        /// <summary>
        /// Invoked after every tap-driven state change, with CommandParameter or, if that is null,
        /// the checkbox itself.
        /// </summary>
        public static readonly BindableProperty CheckChangedCommandProperty =
            BindableProperty.Create("CheckChangedCommand", typeof(Command), typeof(CheckBox));
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create("CommandParameter", typeof(object), typeof(CheckBox));

        // Public. Mirror to BindableProperties to allow access from Code Behind as well as XAML
        public CheckBoxType BoxType
        {
            get => (CheckBoxType)GetValue(BoxTypeProperty);
            set {
                UpdateFrame();
                UpdateMark();
                SetValue(BoxTypeProperty, value);
            }
        }

        public double BoxSize
        {
            get => (double)GetValue(BoxSizeProperty);
            set {
                SetValue(BoxSizeProperty, value);
                UpdateFrame();
                UpdateMark();
            }
        }

        public Color BoxBackgroundColor
        {
            get => (Color)GetValue(BoxBackgroundColorProperty);
            set => SetValue(BoxBackgroundColorProperty, value);
        }

        public Color BoxBorderColor
        {
            get => (Color)GetValue(BoxBorderColorProperty);
            set => SetValue(BoxBorderColorProperty, value);
        }

        public Color MarkColor
        {
            // Colour, text and font size are read from and written to the inner labels rather than
            // stored in their bindable properties.
            get => _mark?.TextColor ?? default(Color);
            set => _mark.TextColor = value;
        }

        public Color TextColor
        {
            get => _text?.TextColor ?? default(Color);
            set => _text.TextColor = value;
        }

        public double TextFontSize
        {
            get => _text?.FontSize ?? 0;
            set => _text.FontSize = value;
        }

        public string Text
        {
            get => _text?.Text;
            set => _text.Text = value;
        }

        public View View
        {
            get => _view;
            set {
                _view = value;
                SetContent();
            }
        }

        /// <summary>
        /// The getter reports whether the frame's current content is visible, so it follows
        /// SwitchChecked and also any change of content made by UpdateMark.
        /// </summary>
        public bool IsChecked
        {
            get => _outerFrame.Content.IsVisible;
            set {
                SetValue(IsCheckedProperty, value);
                SwitchChecked(value);
            }
        }

        public bool IsDisabled
        {
            get => (bool)GetValue(IsDisabledProperty);
            set {
                SetValue(IsDisabledProperty, value);
                UpdateMark();
            }
        }

        public bool CanBeUnChecked
        {
            get => (bool)GetValue(CanBeUnCheckedProperty);
            set => SetValue(CanBeUnCheckedProperty, value);
        }

        public Command CheckChangedCommand
        {
            get => (Command)GetValue(CheckChangedCommandProperty);
            set => SetValue(CheckChangedCommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        // Private
        private const double MARK_SIZE_RATIO = 0.72;
        /// <summary>
        /// With the default BoxSize of 25, the mark font is 25 × 0.72 = 18 and the dot is 25 × 0.75
        /// = 18.75 wide.
        /// </summary>
        private const double CIRCLE_SIZE_RATIO = 0.75;
        private const double DISABLED_OPACITY = 0.6;

        /// <summary>
        /// The frame's Content is either _mark or _circle, chosen by UpdateMark.
        /// </summary>
        private Frame _outerFrame;
        private Label _text;
        private Label _mark;
        private BoxView _circle;
        private View _view;

        /// <summary>
        /// The frame and labels are built from the bindable defaults (25 size, grey border), and
        /// the mark starts hidden, so a new box reads as unchecked.
        /// </summary>
        public CheckBox()
        {
            // Grid attributes
            ColumnDefinitions = new ColumnDefinitionCollection {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star }
            };

            // Outer frame
            _outerFrame = new Frame {
                BorderColor = BoxBorderColor,
                Padding = 0,
                HeightRequest = BoxSize,
                WidthRequest = BoxSize,
                InputTransparent = true,
                HasShadow = false,
                CornerRadius = 4,
                VerticalOptions = LayoutOptions.Center
            };

            // Mark
            _mark = new Label {
                Text = "\uF12C",
                IsVisible = false,
                TextColor = Color.White,
                MinimumWidthRequest = 35,
                FontSize = BoxSize * MARK_SIZE_RATIO,
                FontFamily = Device.RuntimePlatform == "Android" ? "materialdesign.ttf#Material" : "Material-Design-Icons",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Starts with the glyph label; UpdateMark swaps in the dot when the type becomes
            // Circle.
            _outerFrame.Content = _mark;

            // Text
            _text = new Label { Text = Text, VerticalOptions = LayoutOptions.Center,LineBreakMode= LineBreakMode.WordWrap };

            // Tap -> switch view and Check state and execute command
            SetContent();

            // The frame is input-transparent, so taps on it, and on the rest of the grid, go to
            // this recognizer.
            GestureRecognizers.Add(new TapGestureRecognizer {
                Command = new Command(() => {
                    // Taps do nothing while disabled, or when the box is checked and may not be
                    // unchecked.
                    if (IsDisabled || (CanBeUnChecked == false && IsChecked))
                        return;
                    // Animate runs the command once IsChecked has changed.
                    Animate(!IsChecked);
                })
            });
        }

        // Method to set the view according to the content
        private void SetContent()
        {
            // Rebuilds the grid from scratch, so a new View replaces the text label rather than
            // being added beside it.
            Children.Clear();
            Children.Add(_outerFrame);
            // The second child goes to column 1, row 0; the frame goes to the default cell in
            // column 0.
            if (_view != null)
                Children.Add(_view, 1, 0);
            else
                Children.Add(_text, 1, 0);
        }

        # region Property-changed callbacks

        // Bindable-properties-changed callbacks
        private static void ViewChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).View = (View)newValue;
        private static void TextChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).Text = (string)newValue;

        // Private methods
        private void UpdateFrame()
        {
            _outerFrame.BorderColor = BoxBorderColor;
            _outerFrame.HeightRequest = BoxSize;
            _outerFrame.WidthRequest = BoxSize;

            // A round frame needs a corner radius of half its size, for example 12.5 for a size of
            // 25; the other types keep 4.
            if (BoxType == CheckBoxType.Circle || BoxType == CheckBoxType.StarInCircle)
                _outerFrame.CornerRadius = (float)BoxSize / 2;
            else
                _outerFrame.CornerRadius = 4;
        }

        /// <summary>
        /// Picks the frame content for the current BoxType. Squircle has no case, so it keeps the
        /// previous content and glyph, but the mark size and opacity below are still updated.
        /// </summary>
        private void UpdateMark()
        {
            switch (BoxType) {
                case CheckBoxType.Star:
                case CheckBoxType.StarInCircle:
                    _outerFrame.Content = _mark;
                    _mark.Text = "\uF4CE";
                    break;
                case CheckBoxType.Box:
                    _outerFrame.Content = _mark;
                    _mark.Text = "\uF12C";
                    break;
                // The dot is created once and reused on later switches back to Circle.
                case CheckBoxType.Circle:
                    if (_circle == null)
                        CreateCircle();
                    _outerFrame.Content = _circle;
                    break;
            }
            // Runs for every type so the glyph tracks BoxSize even while the dot is shown.
            _mark.FontSize = BoxSize * MARK_SIZE_RATIO;
            // Disabling dims the whole control to 60% opacity rather than hiding anything.
            Opacity = IsDisabled ? DISABLED_OPACITY : 1;
        }

        private void CreateCircle()
        {
            // The dot's corner radius is half its size, so it draws round. With size 25 that is
            // 18.75 × 0.5 = 9.375, and the dot is requested at 17.75 × 17.75.
            var circleSize = BoxSize * CIRCLE_SIZE_RATIO;
            _circle = new BoxView {
                CornerRadius = circleSize / 2,
                BackgroundColor = BoxBackgroundColor,
                HeightRequest = circleSize - 1,
                WidthRequest = circleSize - 1,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = IsChecked
            };
        }

        /// <summary>
        /// The command runs only when it exists and CanExecute returns true for the same parameter
        /// that Execute will get.
        /// </summary>
        private void ExecuteCommand()
        {
            if (CheckChangedCommand?.CanExecute(CommandParameter ?? this) ?? false)
                CheckChangedCommand?.Execute(CommandParameter ?? this);
        }

        /// <summary>
        /// The frame shrinks to 0.9 over 100 ms, the state is set, the command runs, and then the
        /// frame scales back to 1. Listeners therefore see the new IsChecked value when the command
        /// fires.
        /// </summary>
        private async void Animate(bool isChecked)
        {
            try {
                await _outerFrame.ScaleTo(0.9, 100, Easing.BounceIn);
                IsChecked = isChecked;
                ExecuteCommand();
                await _outerFrame.ScaleTo(1, 100, Easing.BounceIn);
            } catch (Exception) {
            }
        }

        private void SwitchChecked(bool isChecked)
        {
            // Hides or shows the mark or dot, and this visibility is what IsChecked later reads.
            _outerFrame.Content.IsVisible = isChecked;
            _outerFrame.BorderColor = isChecked ? BoxBackgroundColor : BoxBorderColor;
            // For Circle, the filled dot shows the checked state, so the frame keeps its existing
            // background and only its border changes colour.
            if (BoxType != CheckBoxType.Circle)
                _outerFrame.BackgroundColor = isChecked ? BoxBackgroundColor : Color.Transparent;
        }

        /// <summary>
        /// Each callback forwards the new bindable value to the CLR setter, so changes from
        /// bindings run the same frame and mark updates as direct assignments.
        /// </summary>
        private static void BoxSizeChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).BoxSize = (double)newValue;
        private static void BoxTypeChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).BoxType = (CheckBoxType)newValue;
        private static void MarkColorChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).MarkColor = (Color)newValue;
        private static void IsDisabledChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).IsDisabled = (bool)newValue;
        private static void IsCheckedChanged(BindableObject bindable, object oldValue, object newValue) => ((CheckBox)bindable).IsChecked = (bool)newValue;

        # endregion
    }
}
