/*
 * Adds a bindable boolean visibility flag to a Xamarin.Forms menu item; the flag defaults to false
 * and binds two-way by default.
 */
using Xamarin.Forms;

namespace App3.CustomControls
{
    public class CustomMenuItem : MenuItem
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(CustomMenuItem), false, BindingMode.TwoWay);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }
    }
}
