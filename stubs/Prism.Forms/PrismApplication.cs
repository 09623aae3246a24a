// Stand-in for Prism's application base: makes the container, registers what navigation needs, lets the
// platform (IPlatformInitializer) and the app register their types, then calls OnInitialized.
using System.Linq;
using Prism.Behaviors;
using Prism.Common;
using Prism.Events;
using Prism.Ioc;
using Prism.Logging;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>What the platform head registers: its implementations of the app's platform services.</summary>
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplication : Application
    {
        /// <summary>
        /// This stub always uses a Unity container, whereas Prism's own application base has the
        /// subclass supply the container through CreateContainerExtension.
        /// </summary>
        readonly IContainerExtension _container = new UnityContainerExtension();

        public IContainerProvider Container => _container;

        /// <summary>The navigation service of the application (absolute navigation).</summary>
        protected INavigationService NavigationService { get; }

        protected PrismApplication(IPlatformInitializer platformInitializer = null)
        {
            ViewModelLocator.Factory = (view, type) => _container.Resolve(type, (typeof(INavigationService), CreateNavigationService(view as Page)));
            _container.RegisterInstance(typeof(IContainerExtension), _container);
            _container.RegisterSingleton(typeof(IEventAggregator), typeof(EventAggregator));
            _container.Register(typeof(IApplicationProvider), typeof(ApplicationProvider));
            _container.Register(typeof(IPageBehaviorFactory), typeof(PageBehaviorFactory));
            _container.Register(typeof(ILoggerFacade), typeof(ConsoleLogger));
            _container.Register(typeof(INavigationService), typeof(PageNavigationService));
            platformInitializer?.RegisterTypes(_container);
            RegisterTypes(_container);
            NavigationService = CreateNavigationService(null);
            ModalPopped += (s, e) => PageBehaviorFactory.SystemBack(e.Modal, NavigationProxy.ModalStack.LastOrDefault() ?? MainPage);
            OnInitialized();
        }

        INavigationService CreateNavigationService(Page page)
        {
            var service = (INavigationService)_container.Resolve(typeof(INavigationService));
            if (service is PageNavigationService pages)
                pages.Page = page;
            return service;
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
