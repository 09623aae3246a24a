/*
 * Validates a CustomEntry so it holds only ASCII letters, setting IsValid, calling
 * UpdateValidation and setting or clearing ErrorText. Checks run when the entry loses focus. On a
 * text change they run once a passing value has set _runValidationOnChange, or whenever the new
 * text parses as an int.
 */
using System.Text.RegularExpressions;
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class AlphabetOnlyValidationBehavior : BehaviorBase<CustomEntry>
    {
        #region Overrides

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

        #endregion
        #region Private handlers

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            // Typing "12" is checked at once because it parses as an int, and it fails the
            // letters-only pattern. "ab1" typed before any pass waits for unfocus.
            if (_runValidationOnChange || int.TryParse(e.NewTextValue, out int result))
                Validate(e.NewTextValue);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            var entry = (CustomEntry)sender;
            Validate(entry.Text);
        }

        #endregion

        void Validate(string value)
        {
            // Empty or null text returns without touching the entry, so IsValid and ErrorText keep
            // their previous values.
            if (value?.Length > 0)
            {
                if (Regex.IsMatch(value, "^[a-zA-Z]+$"))
                {
                    _runValidationOnChange = true;
                    this.AssociatedObject.IsValid = true;
                    this.AssociatedObject.UpdateValidation();
                    this.AssociatedObject.ErrorText = null;
                }
                else
                {
                    this.AssociatedObject.IsValid = false;
                    this.AssociatedObject.UpdateValidation();
                    this.AssociatedObject.ErrorText = this.ErrorMessage;
                }
            }
        }
    }
}
