/*
 * Marks a CustomEntry valid when its text equals "CURRENT" in any letter case, checking on every
 * text change and on unfocus. Any other text, including null or empty, leaves IsValid and
 * ErrorText as they were, so this behavior never marks the entry invalid.
 */
using App3.CustomControls;
using System;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class LocationValidationBehavior : BehaviorBase<CustomEntry>
    {
        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.EntryUnfocused += HandleUnfocus;
            base.OnAttachedTo(bindable);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            CustomEntry entry = (CustomEntry)sender;
            Validate(entry.Text);
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            Validate(e.NewTextValue);
        }

        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.EntryUnfocused -= HandleUnfocus;
            base.OnDetachingFrom(bindable);
        }

        private void Validate(string value)
        {
            // InvariantCultureIgnoreCase makes "current" and "Current" match as well.
            if(value?.Length > 0 &&
                value.Equals("CURRENT", StringComparison.InvariantCultureIgnoreCase))
            {
                AssociatedObject.IsValid = true;
                AssociatedObject.UpdateValidation();
                AssociatedObject.ErrorText = null;
            }
        }
    }
}
