/*
 * Builds a tile as a vertical stack of an image over a centred label. Each is bound to this
 * control's own Icon or Label bindable property, so setting either one from XAML or code updates
 * the tile without any BindingContext.
 */
using Xamarin.Forms;

namespace App3
{
    /// <summary>A dashboard tile: its icon above its caption; the page adds the tap.</summary>
    public class SwitchboardButton : ContentView
    {
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(SwitchboardButton));

        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(SwitchboardButton));

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public SwitchboardButton()
        {
            var icon = new Image();
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(Icon), source: this));
            var caption = new Label { HorizontalTextAlignment = TextAlignment.Center };
            // The type is written in full because inside this class the name Label means the
            // string property, and a string has no TextProperty.
            caption.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Label), source: this));
            Content = new StackLayout { Children = { icon, caption } };
        }
    }
}
