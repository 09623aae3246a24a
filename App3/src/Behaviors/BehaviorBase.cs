using Xamarin.Forms;

namespace App3.Behaviors
{
    /// <summary>
    /// A behavior that knows its element, with the message a validation shows and a switch that turns it off.
    /// </summary>
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(BehaviorBase<T>));
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(BehaviorBase<T>), true,
            propertyChanged: (b, o, n) => ((BehaviorBase<T>)b).OnIsEnabledChanged());

        public string ErrorMessage { get => (string)GetValue(ErrorMessageProperty); set => SetValue(ErrorMessageProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        public T AssociatedObject { get; private set; }

        /// <summary>
        /// Set by a validation once the value has passed, so later changes are checked as they are typed.
        /// </summary>
        protected bool _runValidationOnChange;

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            AssociatedObject = bindable;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            AssociatedObject = null;
        }

        protected virtual void OnIsEnabledChanged()
        {
        }
    }
}
