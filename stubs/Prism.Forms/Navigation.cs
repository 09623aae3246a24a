// Stand-in for Prism's navigation: a URI such as "/TabPage?createTab=NavPage|AccountHome" or "NavPage/SearchHome?x=1"
// or "../Next" is walked segment by segment; each page is made from its registered name, its view model gets
// Initialize (IInitialize) before it is shown and OnNavigatedTo after, the page it leaves gets OnNavigatedFrom.
// A NavigationPage segment is shown modally and holds the segments after it; "/" starts a new main page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Prism.Behaviors;
using Prism.Common;
using Prism.Ioc;
using Prism.Logging;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public enum NavigationMode { New, Back }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        object this[string key] { get; }
        void Add(string key, object value);
        bool ContainsKey(string key);
        T GetValue<T>(string key);
        bool TryGetValue<T>(string key, out T value);
    }

    public class NavigationParameters : INavigationParameters
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();
        internal NavigationMode Mode { get; set; }

        public NavigationParameters() { }

        /// <summary>Reads a query such as "a=1&amp;b=x" (a leading "?" is allowed).</summary>
        public NavigationParameters(string query)
        {
            foreach (var pair in (query ?? "").TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                Add(Uri.UnescapeDataString(parts[0]), parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : null);
            }
        }

        public object this[string key] => _entries.FirstOrDefault(e => e.Key == key).Value;

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Any(e => e.Key == key);

        public T GetValue<T>(string key) => TryGetValue(key, out T value) ? value : default;

        /// <summary>A stored value of another type (a query string) is converted: "true" to bool, "3" to int...</summary>
        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var e in _entries.Where(e => e.Key == key))
            {
                if (e.Value is T t) { value = t; return true; }
                if (e.Value == null) continue;
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                value = (T)(type.IsEnum ? Enum.Parse(type, e.Value.ToString(), true) : Convert.ChangeType(e.Value, type, CultureInfo.InvariantCulture));
                return true;
            }
            value = default;
            return false;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class NavigationParametersExtensions
    {
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters) => (parameters as NavigationParameters)?.Mode ?? NavigationMode.New;
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    /// <summary>
    /// Unlike Prism's, this does not include INavigatingAware, so no OnNavigatingTo call is ever
    /// made.
    /// </summary>
    public interface INavigationAware : INavigatedAware { }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface INavigationService
    {
        Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
        Task GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }

    public class PageNavigationService : INavigationService
    {
        protected readonly IContainerExtension _container;
        protected readonly IApplicationProvider _applicationProvider;
        protected readonly IPageBehaviorFactory _pageBehaviorFactory;
        protected readonly ILoggerFacade _logger;

        /// <summary>True while a navigation service moves pages, so the page behaviors leave the lifecycle calls to it.</summary>
        public static bool Navigating { get; private set; }

        /// <summary>The page whose view model holds this service; navigation starts from it.</summary>
        public Page Page { get; set; }

        public PageNavigationService(IContainerExtension container, IApplicationProvider applicationProvider, IPageBehaviorFactory pageBehaviorFactory, ILoggerFacade logger)
        {
            _container = container;
            _applicationProvider = applicationProvider;
            _pageBehaviorFactory = pageBehaviorFactory;
            _logger = logger;
        }

        /// <summary>
        /// Failures are logged and swallowed here, unlike Prism, which reports them to the caller.
        /// </summary>
        public async Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                Navigating = true;
                var from = name.StartsWith("/") ? _applicationProvider.MainPage : Page;
                var segments = new Queue<string>(name.Split('/').Where(s => s != ""));
                var (shown, p) = await Process(name.StartsWith("/") ? null : Page, segments, parameters, useModalNavigation, animated);
                if (from != null) Chain(from, page => Aware(page, a => a.OnNavigatedFrom(p)));
                Chain(shown, page => Aware(page, a => a.OnNavigatedTo(p)));
            }
            catch (Exception e) { _logger.Log("navigation to " + name + " failed: " + e); }
            finally { Navigating = false; }
        }

        /// <summary>Shows the next segment's page from <paramref name="current"/> (null: as the main page), then the rest inside it.</summary>
        async Task<(Page, INavigationParameters)> Process(Page current, Queue<string> segments, INavigationParameters parameters, bool? useModal, bool animated)
        {
            var segment = segments.Dequeue();
            bool removeCurrent = segment == "..";
            if (removeCurrent) segment = segments.Dequeue();
            var query = segment.IndexOf('?');
            var p = Merge(parameters, query < 0 ? null : segment.Substring(query + 1), NavigationMode.New);
            var page = CreatePage(query < 0 ? segment : segment.Substring(0, query), p);
            if (page is TabbedPage tabs)
            {
                if (p.TryGetValue("createTab", out string create))
                    tabs.Children.Add(await CreateTab(create, p));
                if (p.TryGetValue("selectedTab", out string selected))
                    tabs.CurrentPage = tabs.Children.FirstOrDefault(t => IsNamed(t, selected)) ?? tabs.CurrentPage;
            }
            Chain(page, child => Aware<IInitialize>(child, a => a.Initialize(p)), true);
            if (current == null)
                _applicationProvider.MainPage = page;
            else if (current is NavigationPage nav)
                await nav.PushAsync(page, animated);
            else
                await DoPush(current, page, page is NavigationPage || useModal == true, animated);
            if (removeCurrent)
                current.Navigation.RemovePage(current);
            return segments.Count == 0 ? (page, p) : await Process(page, segments, parameters, useModal, animated);
        }

        async Task<Page> CreateTab(string path, INavigationParameters p)
        {
            var names = path.Split('|');
            var tab = CreatePage(names[0], p);
            if (names.Length > 1 && tab is NavigationPage nav)
            {
                var root = CreatePage(names[1], p);
                await nav.PushAsync(root, false);
                // the tab shows its root page's title and icon
                nav.Title = root.Title;
                nav.IconImageSource = root.IconImageSource;
            }
            return tab;
        }

        bool IsNamed(Page page, string name) => name.Split('|').Last() is string last &&
            (page.GetType() == _container.PageType(last) || page is NavigationPage nav && nav.RootPage?.GetType() == _container.PageType(last));

        protected virtual Page CreatePage(string name, INavigationParameters parameters)
        {
            // The page is built with its parameterless constructor, not from the container, and no
            // view model is attached here; Prism resolves the page from the container and by
            // default sets its BindingContext through ViewModelLocator.
            var page = (Page)Activator.CreateInstance(_container.PageType(name));
            _pageBehaviorFactory.ApplyPageBehaviors(page);
            return page;
        }

        public async Task GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            try
            {
                Navigating = true;
                var page = Page;
                var modal = useModalNavigation ?? !(page.Parent is NavigationPage nav && nav.Navigation.NavigationStack.Count > 1);
                var p = Merge(parameters, null, NavigationMode.Back);
                // The popped page is not destroyed here, unlike Prism, which calls
                // IDestructible.Destroy on it after going back.
                await DoPop(page.Navigation, modal, animated);
                Chain(page, from => Aware(from, a => a.OnNavigatedFrom(p)));
                Chain(CurrentPage(), to => Aware(to, a => a.OnNavigatedTo(p)));
            }
            catch (Exception e) { _logger.Log("going back from " + Page + " failed: " + e); }
            finally { Navigating = false; }
        }

        /// <summary>The page on top: the last modal page or the main page.</summary>
        protected virtual Page CurrentPage() =>
            _applicationProvider.MainPage?.Navigation.ModalStack.LastOrDefault() ?? _applicationProvider.MainPage;

        /// <summary>
        /// insertBeforeLast and navigationOffset are ignored here, though Prism uses them to insert
        /// the page below the top of the navigation stack instead of pushing it.
        /// </summary>
        protected virtual Task DoPush(Page currentPage, Page page, bool? useModalNavigation, bool animated, bool insertBeforeLast = false, int navigationOffset = 0) =>
            useModalNavigation == true || !(currentPage.Parent is NavigationPage)
                ? currentPage.Navigation.PushModalAsync(page, animated)
                : currentPage.Navigation.PushAsync(page, animated);

        protected virtual Task<Page> DoPop(INavigation navigation, bool useModalNavigation, bool animated) =>
            useModalNavigation ? navigation.PopModalAsync(animated) : navigation.PopAsync(animated);

        static NavigationParameters Merge(INavigationParameters parameters, string query, NavigationMode mode)
        {
            var p = new NavigationParameters(query) { Mode = mode };
            foreach (var kv in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>()) p.Add(kv.Key, kv.Value);
            return p;
        }

        /// <summary>The page and the pages shown in it (the current tab, a navigation page's top page); with
        /// <paramref name="all"/> every tab.</summary>
        public static void Chain(Page page, Action<Page> action, bool all = false)
        {
            if (page == null) return;
            action(page);
            if (page is TabbedPage tabs)
                foreach (var tab in all ? tabs.Children.ToList() : new List<Page> { tabs.CurrentPage })
                    Chain(tab, action, all);
            else if (page is NavigationPage nav)
                Chain(nav.CurrentPage, action, all);
        }

        public static void Aware<T>(Page page, Action<T> action) where T : class
        {
            if (page is T view) action(view);
            if (page.BindingContext is T model) action(model);
        }

        static void Aware(Page page, Action<INavigatedAware> action) => Aware<INavigatedAware>(page, action);
    }
}

namespace Prism.Common
{
    public interface IApplicationProvider
    {
        Page MainPage { get; set; }
    }

    public class ApplicationProvider : IApplicationProvider
    {
        public Page MainPage { get => Application.Current.MainPage; set => Application.Current.MainPage = value; }
    }
}

namespace Prism.Logging
{
    public interface ILoggerFacade
    {
        /// <summary>
        /// This takes only the message, unlike Prism's ILoggerFacade, whose Log also takes a
        /// Category and a Priority.
        /// </summary>
        void Log(string message);
    }

    public class ConsoleLogger : ILoggerFacade
    {
        public void Log(string message) => Console.Error.WriteLine(message);
    }
}
