/*
 * Marks a CustomEditor valid whenever its text is non-empty, and invalid with the inherited
 * ErrorMessage when the text is null or empty. The check runs on every text change and when the
 * editor loses focus.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class RequiredEditorValidationBehavior : BehaviorBase<CustomEditor>
    {
        protected override void OnAttachedTo(CustomEditor bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.EntryUnfocused += HandleUnfocus;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CustomEditor bindable)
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
            Validate(((CustomEditor)sender).Text);
        }

        private void Validate(string value)
        {
            // Whitespace-only text counts as non-empty. IsEnabled is not consulted here, so a
            // disabled editor left empty is still marked invalid.
            if (value?.Length > 0)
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
