/*
 * Marks a CustomEntry valid when its text equals the bindable MatchingText at the moment it loses
 * focus, and invalid with the inherited ErrorMessage otherwise. Nothing is checked while typing,
 * and changing MatchingText alone does not re-run the check.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class MatchingFieldValidationBehavior : BehaviorBase<CustomEntry>
    {
        /// <summary>
        /// The default is null and binding is two-way by default. While MatchingText is null, any
        /// non-empty entry text fails the comparison.
        /// </summary>
        public static BindableProperty MatchingTextProperty =
            BindableProperty.Create("MatchingText",
                                    typeof(string),
                                    typeof(CustomEntry),
                                    null,
                                    BindingMode.TwoWay);
        public string MatchingText
        {
            get => (string)GetValue(MatchingTextProperty);
            set => SetValue(MatchingTextProperty, value);
        }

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
            Validate(((CustomEntry)sender).Text, MatchingText);
        }

        private void Validate(string value, string match)
        {
            // Null or empty text leaves the current state untouched.
            if (value?.Length > 0)
            {
                // String == is ordinal and case-sensitive, so "abc" does not match "ABC".
                if (value == match)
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
}
