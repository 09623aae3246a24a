// Stand-in for the phone: the main thread's loop and the headless Xamarin.Forms platform services.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceStub
{
    /// <summary>The main thread's queue, and the SynchronizationContext that brings awaits back to it.</summary>
    public sealed class MainLoop : SynchronizationContext
    {
        readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        readonly AutoResetEvent _signal = new AutoResetEvent(false);
        public readonly int ThreadId = Environment.CurrentManagedThreadId;
        public readonly List<string> Errors = new List<string>();
        public bool OnThread => Environment.CurrentManagedThreadId == ThreadId;

        public void Enqueue(Action action) { _queue.Enqueue(action); _signal.Set(); }
        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
        public override void Send(SendOrPostCallback d, object state)
        {
            if (OnThread) { d(state); return; }
            using var done = new ManualResetEventSlim();
            Enqueue(() => { try { d(state); } finally { done.Set(); } });
            done.Wait();
        }

        /// <summary>Runs the action with this context installed; an exception is recorded in Errors, as a crash would be.</summary>
        public void Run(Action action)
        {
            var old = Current;
            SetSynchronizationContext(this);
            try { action(); }
            catch (Exception e) { Fail(e); }
            finally { SetSynchronizationContext(old); }
        }

        void Fail(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        /// <summary>Runs queued work until the queue has stayed empty for settleMs (idle runs whenever it is empty
        /// and says whether it did something), for at most maxMs.</summary>
        public void Pump(int settleMs, int maxMs, Func<bool> idle) => Run(() =>
        {
            var total = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (total.ElapsedMilliseconds < maxMs)
            {
                bool did;
                if (_queue.TryDequeue(out var action))
                {
                    try { action(); } catch (Exception e) { Fail(e); }
                    did = true;
                }
                else
                {
                    try { did = idle?.Invoke() ?? false; } catch (Exception e) { Fail(e); did = true; }
                }
                if (did) { quiet.Restart(); continue; }
                var left = settleMs - Math.Min(quiet.ElapsedMilliseconds, Environment.TickCount64 - Requests.LastDone);
                if (left <= 0 && Requests.InFlight == 0) break;
                _signal.WaitOne((int)Math.Max(left, 20));
            }
        });
    }

    /// <summary>Counts the app's HTTP requests in flight (from HttpClient's diagnostic events), so that a pump
    /// waits for the server's answers however slow the machine is, and for the quiet time after the last one.</summary>
    static class Requests
    {
        public static int InFlight;
        public static long LastDone;

        sealed class Observer<T> : IObserver<T>
        {
            readonly Action<T> _next;
            public Observer(Action<T> next) => _next = next;
            public void OnNext(T value) => _next(value);
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }

        static Requests() => DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                {
                    if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref InFlight);
                    else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                    {
                        LastDone = Environment.TickCount64;
                        Interlocked.Decrement(ref InFlight);
                    }
                }), (name, request, context) => name.StartsWith("System.Net.Http.HttpRequestOut"));
        }));

        /// <summary>Starts counting; call before the app sends anything.</summary>
        public static void Watch() { }
    }

    /// <summary>Xamarin.Forms' platform services for a phone without a screen; it serves Phone.Current.</summary>
    public sealed class HeadlessPlatform : IPlatformServices
    {
        static readonly object Subscriber = new object();
        static bool _setUp;
        static MainLoop Loop => Phone.Current?.Loop;

        /// <summary>Sets Device.PlatformServices, idiom, info, system resources and the dialog messages; once a process.</summary>
        public static void Setup()
        {
            Requests.Watch();
            if (_setUp) return;
            _setUp = true;
            Device.PlatformServices = new HeadlessPlatform();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.Info = new Info();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Resources());
            DependencyService.RegisterSingleton<IDeserializer>(new NoProperties());
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (p, a) => Dialog(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (p, a) => Dialog(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(Subscriber, Page.PromptSignalName, (p, a) => Dialog(a));
        }

        static void Dialog(object args) => (Phone.Current?.Driver as FormsDriver)?.Dialogs.Add(args);

        public bool IsInvokeRequired => Loop != null && !Loop.OnThread;
        public string RuntimePlatform => Device.Android;
        /// <summary>
        /// Always Light, whatever the system is set to.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        /// <summary>
        /// With no phone running, Loop is null and the action is dropped without running.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => Loop?.Enqueue(action);
        public Ticker CreateTicker() => new InstantTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        /// <summary>
        /// Every name gives Color.Default, so no platform colour is ever found.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// No download happens: every URI gives an empty stream.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
        public IIsolatedStorageFile GetUserStoreForApplication() => new Store();
        /// <summary>
        /// The URI is only recorded in Phone.Current.Opened; nothing is opened.
        /// </summary>
        public void OpenUriAction(Uri uri) => Phone.Current?.Opened.Add(uri.ToString());
        /// <summary>
        /// Only sets Phone.Current.Quit; the process goes on running.
        /// </summary>
        public void QuitApplication() { if (Phone.Current != null) Phone.Current.Quit = true; }
        /// <summary>
        /// Every view measures 40 by 20, whatever its content and constraints.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(40, 20));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
            NamedSize.Header => 96, NamedSize.Title => 24, NamedSize.Caption => 12, _ => 16,
        };

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            var loop = Loop;
            Timer timer = null;
            // The timer is tied to the loop of the phone running now; with none, the callback
            // never runs.
            timer = new Timer(_ => loop?.Enqueue(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan); else timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>Animations finish at once: with SystemEnabled false a Tweener jumps to its end value, and
        /// whatever still asks for ticks (kinetic scrolling) gets a final tick on the main loop.</summary>
        sealed class InstantTicker : Ticker
        {
            public override bool SystemEnabled => false;
            protected override void EnableTimer() => Loop?.Enqueue(SendFinish);
            protected override void DisableTimer() { }
        }

        sealed class Info : DeviceInfo
        {
            /// <summary>
            /// A fixed screen of 720 by 1280 pixels at scale 2, that is 360 by 640 units.
            /// </summary>
            public override Size PixelScreenSize => new Size(720, 1280);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 2;
        }

        sealed class Resources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var d = new ResourceDictionary();
                foreach (var key in new[] { Device.Styles.BodyStyleKey, Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey,
                    Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                    d[key] = new Style(typeof(Label));
                return d;
            }
        }

        /// <summary>Application.Properties live as long as the app object: every start is a fresh install.</summary>
        sealed class NoProperties : IDeserializer
        {
            public Task<IDictionary<string, object>> DeserializePropertiesAsync() => Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
            public Task SerializePropertiesAsync(IDictionary<string, object> properties) => Task.CompletedTask;
        }

        /// <summary>The image cache of UriImageSource, in a temporary folder.</summary>
        sealed class Store : IIsolatedStorageFile
        {
            static string P(string path) => Path.Combine(Path.GetTempPath(), "device-stub-store", path);
            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(P(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(P(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(P(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(P(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(P(path), mode, access, share));
        }
    }
}
