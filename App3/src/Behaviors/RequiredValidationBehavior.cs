/*
 * Requires a CustomEntry to hold non-empty text, re-checking on each text change, on unfocus and
 * when the behavior's IsEnabled changes. A disabled behavior marks the entry valid whatever its
 * text, so switching IsEnabled off clears an existing error at once.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class RequiredValidationBehavior : BehaviorBase<CustomEntry>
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
            Validate(e.NewTextValue);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            Validate(((CustomEntry)sender).Text);
        }

        protected override void OnIsEnabledChanged()
        {
            // The null check skips validation while no entry is attached.
            if (AssociatedObject != null)
            {
                Validate(AssociatedObject.Text);
            }
        }

        private void Validate(string value)
        {
            // Whitespace-only text passes, and null or empty text fails only while the behavior is
            // enabled.
            if(value?.Length > 0 ||
                !IsEnabled)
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
