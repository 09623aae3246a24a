/*
 * Validates a CustomEditor's text length against MinLength and MaxLength inclusive, setting
 * IsValid and ErrorText. Both handlers call Validate only while the editor's IsValid is true. A
 * text change is also checked only after _runValidationOnChange has been set by a passing value,
 * or when the new length is already within range.
 */
using App3.CustomControls;
using Xamarin.Forms;

namespace App3.Behaviors
{
    public class LengthEditorValidationBehavior : BehaviorBase<CustomEditor>
    {
        /// <summary>
        /// The int.MinValue and int.MaxValue defaults leave each bound open until it is set.
        /// </summary>
        public static readonly BindableProperty MinLengthProperty = BindableProperty.Create("MinLength", typeof(int), typeof(LengthValidationBehavior), int.MinValue, BindingMode.Default);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(LengthValidationBehavior), int.MaxValue, BindingMode.Default);

        public int MinLength
        {
            get { return (int)GetValue(MinLengthProperty); }
            set { SetValue(MinLengthProperty, value); }
        }

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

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
            // Take MinLength 3 and MaxLength 10. "ab" before any pass is not checked, and "abc"
            // passes and sets the flag. A later 11-character text is then checked and marked
            // invalid.
            if (_runValidationOnChange || (e.NewTextValue?.Length >= MinLength && e.NewTextValue?.Length <= MaxLength))
            {
                if (this.AssociatedObject.IsValid)
                    Validate(e.NewTextValue);
            }
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            var editor = (CustomEditor) sender;
            if (editor.IsValid)
                Validate(editor.Text);
        }

        private void Validate(string value)
        {
            // Empty or null text returns early, so it is never flagged, even when MinLength is
            // above zero.
            if (value?.Length > 0)
            {
                if (value.Length >= MinLength && value.Length <= MaxLength)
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
