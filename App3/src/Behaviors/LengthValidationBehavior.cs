/*
 * Checks that a CustomEntry's text length lies between MinLength and MaxLength, marking the entry
 * valid or invalid and setting or clearing its error text. Typing runs a check only when the
 * inherited _runValidationOnChange flag is set or the new text already fits the range. Both typing
 * and unfocus re-check only while the entry is still valid, while an IsEnabled change always
 * re-checks. Each successful check sets the flag, so after the first valid value every keystroke
 * is checked.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class LengthValidationBehavior : BehaviorBase<CustomEntry>
    {
        /// <summary>
        /// The int.MinValue and int.MaxValue defaults leave each bound open, so with neither set
        /// any non-empty text passes.
        /// </summary>
        public static readonly BindableProperty MinLengthProperty =
            BindableProperty.Create("MinLength", typeof(int), typeof(LengthValidationBehavior), int.MinValue);

        public int MinLength
        {
            get => (int)GetValue(MinLengthProperty);
            set => SetValue(MinLengthProperty, value);
        }

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create("MaxLength", typeof(int), typeof(LengthValidationBehavior), int.MaxValue);

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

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
            // A null NewTextValue makes both lifted comparisons false. Example with MinLength 3,
            // MaxLength 5 and the flag unset: typing "ab" skips Validate, while "abc" calls it.
            if (_runValidationOnChange ||
                    ((e.NewTextValue?.Length >= MinLength) &&
                        (e.NewTextValue?.Length <= MaxLength)))
            {
                // Once the entry is marked invalid, this handler and HandleUnfocus stop calling
                // Validate while IsValid stays false.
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
            // Null or empty text is accepted only when MinLength is 0. In every other case it
            // leaves IsValid and ErrorText unchanged, so with the default bounds, clearing the
            // field keeps the previous state.
            if (value?.Length > 0)
            {
                // A disabled behavior accepts any non-empty text regardless of its length.
                if (((value.Length >= MinLength) &&
                        (value.Length <= MaxLength)) ||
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
            else if((MinLength == 0) &&
                    (value == ""))
            {
                _runValidationOnChange = true;
                AssociatedObject.IsValid = true;
                AssociatedObject.UpdateValidation();
                AssociatedObject.ErrorText = null;
            }
        }
    }
}
