/*
 * Validates a CustomEntry as a password when it loses focus. The text must contain at least one
 * uppercase letter, one lowercase letter and one digit, and must be at least 8 characters drawn
 * only from letters, digits and a fixed set of symbols.
 */
using App3.CustomControls;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class PasswordValidationBehavior : BehaviorBase<CustomEntry>
    {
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

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            Validate(e.NewTextValue);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            Validate(((CustomEntry)sender).Text);
        }

        private void Validate(string value)
        {
            // Null or empty text leaves IsValid and ErrorText as they are.
            if(value?.Length > 0)
            {
                // The lookaheads check for the three kinds of character, and the bracket class
                // limits which characters may appear. Example: "Abcdefg1" passes, "abcdefg1" fails
                // for lack of an uppercase letter, and "Abc.efg1" fails because a period is
                // outside the class.
                Regex expresion = new Regex("^(?=.*[A-Z])(?=.*[a-z])(?=.*\\d)[A-Za-z!#$%&*()+=_@|;:~<>/?'\"\\-\\[\\]\\{\\}\\?\\d]{8,}$");
                if (expresion.Match(value).Success)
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
