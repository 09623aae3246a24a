/*
 * Checks a CustomEntry's text against an email pattern when the entry loses focus. It sets
 * IsValid, calls UpdateValidation, and shows ErrorMessage on failure or clears ErrorText on
 * success.
 */
using System.Text.RegularExpressions;
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class EmailValidationBehavior : BehaviorBase<CustomEntry>
    {
        #region Overrides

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

        #endregion

        #region Private handlers

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            var entry = (CustomEntry)sender;
            Validate(entry.Text);
        }

        #endregion

        void Validate(string value)
        {
            if (value?.Length > 0)
            {
                // The pattern needs a local part of word characters, dots, hyphens or plus signs,
                // then an @, then one label of word characters or hyphens, then one or more
                // dot-prefixed word-character groups. "a.b+c@mail-x.co.uk" matches. "a@b" fails
                // for lack of a dotted suffix, and "a@b-c.d-e" fails because suffix groups take no
                // hyphen.
                var rgx = new Regex("^([\\w\\.\\-\\+]+)@([\\w\\-]+)((\\.(\\w)+)+)$");
                if (rgx.Match(value).Success)
                {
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
