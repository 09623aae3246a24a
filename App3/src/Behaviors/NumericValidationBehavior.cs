/*
 * Checks that a CustomEntry holds text that int.TryParse accepts, setting IsValid, refreshing
 * through UpdateValidation and setting or clearing ErrorText. Keystrokes reach Validate only when
 * the inherited _runValidationOnChange flag is set or the new text already parses. Both keystrokes
 * and unfocus re-check only while the entry is valid, while an IsEnabled change re-checks
 * unconditionally. Each success sets the flag, so after the first valid number every keystroke is
 * checked.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class NumericValidationBehavior : BehaviorBase<CustomEntry>
    {
        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.EntryUnfocused += HandleUnfocus;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.EntryUnfocused -= HandleUnfocus;
            base.OnDetachingFrom(bindable);
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            // Example with the flag unset: typing "1" parses and is validated, while typing "a" is
            // skipped.
            if (_runValidationOnChange || int.TryParse(e.NewTextValue, out var val))
            {
                if (AssociatedObject.IsValid)
                {
                    Validate(e.NewTextValue);
                }
            }
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            CustomEntry entry = (CustomEntry)sender;
            if (entry.IsValid)
            {
                Validate(entry.Text);
            }
        }

        protected override void OnIsEnabledChanged()
        {
            if (AssociatedObject != null)
            {
                Validate(AssociatedObject.Text);
            }
        }

        private void Validate(string value)
        {
            // When enabled, null or empty text changes nothing. When disabled, every value reaches
            // the valid branch.
            if(value?.Length > 0 ||
                !IsEnabled)
            {
                // "12a", or "2147483648" (beyond the int range), fails parsing and marks the entry
                // invalid, while "-5" passes.
                if (int.TryParse(value, out var val) ||
                    !IsEnabled)
                {
                    _runValidationOnChange = true;
                    AssociatedObject.IsValid = true;
                    AssociatedObject.UpdateValidation();
                    AssociatedObject.ErrorText = null;
                }
                else
                {
                    AssociatedObject.IsValid = false;
                    AssociatedObject.UpdateValidation();
                    AssociatedObject.ErrorText = ErrorMessage;
                }
            }
        }
    }
}
