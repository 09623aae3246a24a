// Stand-in for Prism's behaviors: EventToCommandBehavior (runs a command when the element raises the named event)
// and the page behaviors that give view models their lifecycle calls when the user goes back (system back).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.Behaviors
{
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        VisualElement _element;
        Delegate _handler;
        EventInfo _event;

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _element = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += ContextChanged;
            _event = bindable.GetType().GetRuntimeEvent(EventName) ?? throw new ArgumentException("No event " + EventName + " on " + bindable.GetType().Name);
            var run = GetType().GetTypeInfo().GetDeclaredMethod(nameof(Run));
            _handler = run.CreateDelegate(_event.EventHandlerType, this);
            _event.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            _event.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= ContextChanged;
            base.OnDetachingFrom(bindable);
        }

        void ContextChanged(object sender, EventArgs e) => BindingContext = _element.BindingContext;

        void Run(object sender, EventArgs args)
        {
            var parameter = CommandParameter ?? args;
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }
    }

    public interface IPageBehaviorFactory
    {
        void ApplyPageBehaviors(Page page);
    }

    public class PageBehaviorFactory : IPageBehaviorFactory
    {
        /// <summary>A navigation page popped by the system back button tells the pages, as Prism's GoBackAsync does.</summary>
        public void ApplyPageBehaviors(Page page)
        {
            // Only navigation pages get a behavior here, while Prism's factory also adds behaviors
            // to tabbed pages and lifecycle and scope behaviors to every page.
            if (page is NavigationPage nav)
                nav.Popped += (s, e) => SystemBack(e.Page, nav);
        }

        /// <summary>
        /// Popped pages are not destroyed here, unlike Prism, whose system back also calls
        /// IDestructible.Destroy on them.
        /// </summary>
        public static void SystemBack(Page from, Page to)
        {
            if (PageNavigationService.Navigating) return;
            var p = new NavigationParameters { Mode = NavigationMode.Back };
            PageNavigationService.Chain(from, page => PageNavigationService.Aware<INavigatedAware>(page, a => a.OnNavigatedFrom(p)));
            PageNavigationService.Chain(to, page => PageNavigationService.Aware<INavigatedAware>(page, a => a.OnNavigatedTo(p)));
        }
    }
}
