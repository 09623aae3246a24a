/*
 * Gives a ContentView four bindable properties, a command and a parameter each for tap and for
 * long press, all defaulting to null and binding two-way. No code in this class detects gestures
 * or runs the commands; it only stores the values for whatever reads them.
 */
using Xamarin.Forms;

namespace App3.CustomControls
{
    public class CustomView: ContentView
    {
        public CustomView()
        {

        }

        /// <summary>
        /// Typed as Command rather than ICommand, so assigned values must be Command instances.
        /// </summary>
        public static readonly BindableProperty LongPressCommandProperty =
            BindableProperty.Create(nameof(LongPressCommand), typeof(Command), typeof(CustomView), null, BindingMode.TwoWay);

        public Command LongPressCommand
        {
            get => (Command)GetValue(LongPressCommandProperty);
            set => SetValue(LongPressCommandProperty, value);
        }

        /// <summary>
        /// Object-typed, so any value can be handed to the long-press command.
        /// </summary>
        public static readonly BindableProperty LongPressCommandParameterProperty =
            BindableProperty.Create(nameof(LongPressCommandParameter), typeof(object), typeof(CustomView), null, BindingMode.TwoWay);

        public object LongPressCommandParameter
        {
            get => GetValue(LongPressCommandParameterProperty);
            set => SetValue(LongPressCommandParameterProperty, value);
        }

        /// <summary>
        /// Same shape as the long-press pair: a Command slot with an object parameter below it.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty =
             BindableProperty.Create(nameof(TapCommand), typeof(Command), typeof(CustomView), null, BindingMode.TwoWay);

        public Command TapCommand
        {
            get => (Command)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(CustomView), null, BindingMode.TwoWay);

        public object TapCommandParameter
        {
            get => GetValue(TapCommandParameterProperty);
            set => SetValue(TapCommandParameterProperty, value);
        }
    }
}
