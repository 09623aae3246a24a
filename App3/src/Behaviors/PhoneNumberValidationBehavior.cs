/*
 * Validates a CustomEntry as a ten-digit phone number when it loses focus, and also accepts empty
 * text.
 */
using App3.CustomControls;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class PhoneNumberValidationBehavior : BehaviorBase<CustomEntry>
    {
        /// <summary>
        /// Matches digit groups of three, three and four, with one optional non-digit before the
        /// first group, up to two between the first and second, and one before the last. Example:
        /// "(123) 456-7890" matches through "(", ") " and "-". "1234567890" also matches, while "+1
        /// 123 456 7890" does not.
        /// </summary>
        private Regex _validator = new Regex("^\\D?(\\d{3})\\D?\\D?(\\d{3})\\D?(\\d{4})$");

        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.EntryUnfocused += HandleUnfocus;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.EntryUnfocused -= HandleUnfocus;
            base.OnDetachingFrom(bindable);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            Validate(((CustomEntry)sender).Text);
        }

        private void Validate(string value)
        {
            // Null is matched as an empty string, which fails the pattern, and value == "" is
            // false for null, so null text marks the entry invalid.
            if (_validator.Match(value ?? string.Empty).Success || value == "")
            {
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
