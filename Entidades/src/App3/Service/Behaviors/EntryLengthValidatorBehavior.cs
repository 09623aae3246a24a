/*
 * Attaching subscribes to the Entry's TextChanged and detaching unsubscribes. Each change longer
 * than MaxLength rewrites Text, which raises TextChanged once more with text that is now within
 * the limit.
 */
using Xamarin.Forms;

namespace App3.Service.Behaviors
{
    /// <summary>
    /// Cuts the entry's text to MaxLength characters as it is typed.
    /// </summary>
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // With MaxLength 5, the text "abcdef" becomes "abcde". MaxLength is 0 unless it is
            // set, and then any non-empty text is cleared. Null text is left alone.
            if (e.NewTextValue != null && e.NewTextValue.Length > MaxLength)
                ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
        }
    }
}
