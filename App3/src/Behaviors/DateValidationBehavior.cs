/*
 * Checks on unfocus that a CustomEntry holds a date DateTime.TryParse accepts, and optionally that
 * the date is before today. Valid input clears ErrorText and unparsable input shows ErrorMessage.
 * When PastDateRequired is set, a parsed date that is not in the past shows
 * PastDateRequiredMessage.
 */
using System;
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class DateValidationBehavior : BehaviorBase<CustomEntry>
    {
        /// <summary>
        /// Defaults to false, so any parsable date passes unless a page sets it.
        /// </summary>
        public static readonly BindableProperty PastDateRequiredProperty =  BindableProperty.Create("PastDateRequired", typeof(bool), typeof(DateValidationBehavior), false, BindingMode.Default);
        /// <summary>
        /// Defaults to null, so a failed past-date check leaves ErrorText null unless a message is
        /// set or bound.
        /// </summary>
        public static readonly BindableProperty PastDateRequiredMessageProperty =  BindableProperty.Create("PastDateRequiredMessage", typeof(string), typeof(DateValidationBehavior), null, BindingMode.Default);

        public bool PastDateRequired
        {
            get { return (bool)GetValue(PastDateRequiredProperty); }
            set { SetValue(PastDateRequiredProperty, value); }
        }

        public string PastDateRequiredMessage
        {
            get { return (string)GetValue(PastDateRequiredMessageProperty); }
            set { SetValue(PastDateRequiredMessageProperty, value); }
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

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            Validate(e.NewTextValue);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            Validate(((CustomEntry) sender).Text);
        }

        private void Validate(string value)
        {
            // Empty or null text returns without touching the entry, so an earlier error stays
            // shown.
            if (value?.Length > 0)
            {
                // Parsing follows DateTime.TryParse with the current culture. A time-only string
                // such as "10:00" yields today's date at that time.
                if (DateTime.TryParse(value, out DateTime dateValue))
                {
                    if (this.PastDateRequired)
                    {
                        // The comparison is strict against midnight today, so any moment of today,
                        // including "10:00" above, fails while yesterday passes.
                        if (dateValue < DateTime.Today)
                        {
                            this.AssociatedObject.IsValid = true;
                            this.AssociatedObject.UpdateValidation();
                            this.AssociatedObject.ErrorText = null;
                        }
                        else
                        {
                            this.AssociatedObject.IsValid = false;
                            this.AssociatedObject.UpdateValidation();
                            this.AssociatedObject.ErrorText = this.PastDateRequiredMessage;
                        }
                    }
                    else
                    {
                        this.AssociatedObject.IsValid = true;
                        this.AssociatedObject.UpdateValidation();
                        this.AssociatedObject.ErrorText = null;
                    }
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
