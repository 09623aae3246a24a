// Stand-in for Android.App and the system behind it: ActivityThread runs the app's process (its activities, started
// services, receivers, dialogs and databases) and holds what the phone shows of it (overlay windows, notifications,
// toasts, alarms, other apps opened); the activity, service, pending-intent, alarm, notification and dialog classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Database.Sqlite;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.Data.Sqlite;

namespace Android.App
{
    public sealed class ActivityThread
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        public static ActivityThread Current { get; private set; }

        public readonly Assembly App;
        public readonly XElement Manifest;
        /// <summary>The main thread: Post runs work there, after what is running now.</summary>
        public readonly SynchronizationContext Main;
        public readonly Context AppContext = new Application();
        public readonly Content.Res.AssetManager Assets;
        public readonly Content.Res.Resources Resources;
        public readonly Dictionary<string, Java.Lang.Object> Services = new Dictionary<string, Java.Lang.Object>
        {
            [Context.AlarmService] = new AlarmManager(), [Context.NotificationService] = new NotificationManager(),
            [Context.ClipboardService] = new ClipboardManager(), [Context.WindowService] = new WindowManager(),
        };
        /// <summary>The back stack, top last.</summary>
        public readonly List<Activity> Activities = new List<Activity>();
        public readonly Dictionary<Type, Service> Running = new Dictionary<Type, Service>();
        public readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> Registered = new List<(BroadcastReceiver, IntentFilter)>();
        /// <summary>Shown dialogs, top last.</summary>
        public readonly List<Dialog> Dialogs = new List<Dialog>();
        /// <summary>Toasts and snackbars shown, other apps' screens opened, sources the media player played.</summary>
        public readonly List<string> Toasts = new List<string>(), Opened = new List<string>(), Played = new List<string>();
        /// <summary>The user allowed the app to display over other apps (the system settings screen).</summary>
        public bool OverlayAllowed;
        readonly Dictionary<string, SharedPreferences> _preferences = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, SqliteConnection> _databases = new Dictionary<string, SqliteConnection>();
        int _startId;

        ActivityThread(Assembly app, SynchronizationContext main)
        {
            App = app;
            Main = main;
            Assets = new Content.Res.AssetManager(app);
            Resources = new Content.Res.Resources(app);
            using var s = app.GetManifestResourceStream("AndroidManifest.xml");
            Manifest = XDocument.Load(s).Root;
        }

        /// <summary>A fresh install of the app, started from its icon: the launcher activity on the main thread given.</summary>
        public static ActivityThread Launch(Type launcher, SynchronizationContext main)
        {
            Current = new ActivityThread(launcher.Assembly, main);
            Current.StartActivity(new Intent(Current.AppContext, launcher).SetAction("android.intent.action.MAIN"), null, -1);
            return Current;
        }

        public Activity Top => Activities.LastOrDefault();
        public WindowManager Windows => (WindowManager)Services[Context.WindowService];
        public NotificationManager Notifications => (NotificationManager)Services[Context.NotificationService];
        public AlarmManager Alarms => (AlarmManager)Services[Context.AlarmService];
        public ClipboardManager Clipboard => (ClipboardManager)Services[Context.ClipboardService];
        public string PackageName => (string)Manifest.Attribute("package");
        /// <summary>The app's name under its icon.</summary>
        public string Label => Resources.GetString(Resources.Reference((string)Manifest.Element("application").Attribute(A + "label")));

        public void Post(Action action) => Main.Post(_ => action(), null);
        public bool HasPermission(string permission) => Manifest.Elements("uses-permission").Any(p => (string)p.Attribute(A + "name") == permission);

        internal ISharedPreferences Preferences(string name) =>
            _preferences.TryGetValue(name, out var p) ? p : _preferences[name] = new SharedPreferences();

        /// <summary>The app's databases live in memory for the life of its process.</summary>
        internal SQLiteDatabase Database(string name)
        {
            if (!_databases.TryGetValue(name, out var connection))
            {
                // Each database here is an in-memory SQLite connection kept open and shared by
                // name; on Android a database is a file that outlives the process.
                _databases[name] = connection = new SqliteConnection("Data Source=:memory:");
                connection.Open();
            }
            return new SQLiteDatabase(connection);
        }

        /// <summary>The other apps on this phone: a browser, the system settings, the share sheet and a mail app; no store;
        /// on a Xiaomi, its security center.</summary>
        static bool Installed(Intent intent) => intent.Data?.Scheme is "http" or "https" || intent.Action?.StartsWith("android.settings.") == true
            || intent.Action == Intent.ActionChooser || intent.Package == "com.google.android.gm"
            || intent.Component?.PackageName == "com.miui.securitycenter" && Build.Manufacturer == "Xiaomi";

        /// <summary>The classes the manifest declares as element (receiver, service) for the action: the app's, or a library's.</summary>
        internal IEnumerable<Type> Declared(string element, string action) => Manifest.Descendants(element)
            .Where(r => r.Descendants("action").Any(a => (string)a.Attribute(A + "name") == action))
            .Select(r => (string)r.Attribute(A + "name")).Select(n => App.GetType(n) ?? typeof(ActivityThread).Assembly.GetType(n)).ToList();

        internal void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            if (intent.Action == Android.Provider.Settings.ActionManageOverlayPermission) intent.SetClass(AppContext, typeof(Android.Provider.ManageOverlayPermissionActivity));
            if (intent.Target == null)
            {
                if (!Installed(intent)) throw new ActivityNotFoundException("No Activity found to handle " + intent);
                Opened.Add(intent.ToString());
                if (caller != null && requestCode >= 0) Post(() => caller.OnActivityResult(requestCode, Result.Canceled, null));
                return;
            }
            int i = Activities.FindIndex(a => a.GetType() == intent.Target);
            if (i >= 0 && intent.Flags.HasFlag(ActivityFlags.ClearTop)) Activities.RemoveRange(i, Activities.Count - i);
            var activity = (Activity)Activator.CreateInstance(intent.Target);
            activity.Intent = intent;
            (activity.Caller, activity.RequestCode) = (caller, requestCode);
            Activities.Add(activity);
            activity.OnCreate(null);
            activity.InvalidateOptionsMenu();
        }

        internal ComponentName StartService(Intent intent)
        {
            Post(() =>
            {
                if (!Running.TryGetValue(intent.Target, out var service))
                {
                    Running[intent.Target] = service = (Service)Activator.CreateInstance(intent.Target);
                    service.OnCreate();
                }
                service.OnStartCommand(intent, 0, ++_startId);
            });
            return new ComponentName(PackageName, intent.Target.FullName);
        }

        /// <summary>To the receivers registered for its action and those the manifest declares, or to the one it names.</summary>
        internal void SendBroadcast(Intent intent) => Post(() =>
        {
            var registered = intent.Target != null ? new List<BroadcastReceiver>()
                : Registered.Where(r => r.Filter.HasAction(intent.Action)).Select(r => r.Receiver).ToList();
            var declared = intent.Target != null ? new[] { intent.Target } : Declared("receiver", intent.Action);
            foreach (var r in registered.Concat(declared.Select(t => (BroadcastReceiver)Activator.CreateInstance(t)))) r.OnReceive(AppContext, intent);
        });

        /// <summary>The back key: the top dialog closes, else the top activity handles it.</summary>
        public void Back()
        {
            if (Dialogs.Count > 0) Dialogs[Dialogs.Count - 1].Cancel();
            else Top?.OnBackPressed();
        }
    }

    public class Application : Context
    {
        public static Context Context => ActivityThread.Current.AppContext;
        public static SynchronizationContext SynchronizationContext => ActivityThread.Current.Main;
    }

    public enum Result { Canceled = 0, Ok = -1 }
    public enum StartCommandResult { NotSticky = 2 }
    [Flags] public enum StartCommandFlags { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;
        public string[] Actions { get; }
        public int Priority { get; set; }
    }

    public class Activity : Context
    {
        internal readonly Android.Support.V4.App.FragmentManager Fragments;
        public Activity() => Fragments = new Android.Support.V4.App.FragmentManager(this);
        public Intent Intent { get; set; }
        internal Activity Caller;
        internal int RequestCode;
        public string Title { get; set; }
        public View ContentView { get; private set; }
        public IMenu OptionsMenu { get; private set; }
        public MenuInflater MenuInflater => new MenuInflater(this);

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() { if (!Fragments.PopBackStackImmediate()) Finish(); }

        public void SetContentView(int layoutResID) => SetContentView(LayoutInflater.From(this).Inflate(layoutResID, null));
        public void SetContentView(View view)
        {
            ContentView = view;
            ContentView.Attached = true;
        }

        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public override void StartActivity(Intent intent) => ActivityThread.Current.StartActivity(intent, this, -1);
        public void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.Current.StartActivity(intent, this, requestCode);
        /// <summary>Closes the activity; one started for a result hands its caller the result (Canceled: none is set).</summary>
        public void Finish()
        {
            if (ActivityThread.Current.Activities.Remove(this) && Caller != null && RequestCode >= 0)
                ActivityThread.Current.Post(() => Caller.OnActivityResult(RequestCode, Result.Canceled, null));
        }

        /// <summary>Builds the options menu again: the activity's items, its fragments', and Up when the action bar shows it.</summary>
        public void InvalidateOptionsMenu()
        {
            var menu = new Menu();
            if ((this as Android.Support.V7.App.AppCompatActivity)?.SupportActionBar.HomeAsUp == true) menu.Add(0, Android.Resource.Id.Home, 0, "Up");
            OnCreateOptionsMenu(menu);
            Fragments.CreateOptionsMenu(menu, MenuInflater);
            OptionsMenu = menu;
        }

        /// <summary>An options item chosen: the activity first, then its fragments.</summary>
        public bool OnMenuItemSelected(IMenuItem item) => OnOptionsItemSelected(item) || Fragments.OptionsItemSelected(item);
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.NotSticky;
        /// <summary>
        /// On Android OnBind is abstract and every service must override it; here it defaults to
        /// null.
        /// </summary>
        public virtual IBinder OnBind(Intent intent) => null;
        public virtual void OnDestroy() { }
        /// <summary>
        /// This only posts the notification in this stub; on Android it also puts the service into
        /// the foreground state.
        /// </summary>
        public void StartForeground(int id, Notification notification) => ActivityThread.Current.Notifications.Notify(id, notification);
    }

    [Flags] public enum PendingIntentFlags { CancelCurrent = 0x10000000, OneShot = 0x40000000 }

    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly bool _broadcast;
        readonly int _requestCode;
        PendingIntent(bool broadcast, int requestCode, Intent intent) { _broadcast = broadcast; _requestCode = requestCode; Intent = intent; }
        public Intent Intent { get; }

        /// <summary>
        /// The flags are ignored in this stub, so a OneShot intent can be sent again and
        /// CancelCurrent cancels nothing; on Android both take effect.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(false, requestCode, intent);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(true, requestCode, intent);

        /// <summary>Two PendingIntents are the same when kind, request code and intent filter match.</summary>
        public bool Same(PendingIntent other) => other._broadcast == _broadcast && other._requestCode == _requestCode && other.Intent.FilterEquals(Intent);

        public void Send()
        {
            if (_broadcast) ActivityThread.Current.SendBroadcast(Intent);
            else ActivityThread.Current.StartActivity(Intent.AddFlags(ActivityFlags.NewTask), null, -1);
        }
    }

    public enum AlarmType { RtcWakeup = 0 }

    public sealed class AlarmManager : Java.Lang.Object
    {
        public const long IntervalDay = 86400000L;
        public readonly List<(PendingIntent Operation, long At, long Interval)> Set = new List<(PendingIntent, long, long)>();

        /// <summary>An equal PendingIntent's alarm is replaced.</summary>
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            Set.RemoveAll(a => a.Operation.Same(operation));
            Set.Add((operation, triggerAtMillis, intervalMillis));
        }

        /// <summary>The clock reaches nowMillis: each alarm due goes off once and moves to its next time. Returns how many went off.</summary>
        public int Fire(long nowMillis)
        {
            var due = Set.Where(a => a.At <= nowMillis).ToList();
            foreach (var a in due)
            {
                Set[Set.IndexOf(a)] = (a.Operation, a.At + ((nowMillis - a.At) / a.Interval + 1) * a.Interval, a.Interval);
                a.Operation.Send();
            }
            return due.Count;
        }
    }

    public enum NotificationImportance { Min = 1, Default = 3, High = 4 }
    public enum NotificationPriority { High = 1 }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId, Title, Text, BigText;
        public bool AutoCancel;
        public PendingIntent ContentIntent;
        public readonly List<(string Title, PendingIntent Intent)> Actions = new List<(string, PendingIntent)>();
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public string Description { get; set; }
        public NotificationImportance Importance { get; set; }
        public int LightColor { get; set; }
        /// <summary>
        /// Both setters have empty bodies in this stub; on Android they set the channel's lights
        /// and vibration pattern.
        /// </summary>
        public void EnableLights(bool lights) { }
        public void SetVibrationPattern(long[] pattern) { }
    }

    /// <summary>The status bar: notifications by id; a channel once created keeps its settings.</summary>
    public sealed class NotificationManager : Java.Lang.Object
    {
        public readonly SortedDictionary<int, Notification> Active = new SortedDictionary<int, Notification>();
        readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();
        public void CreateNotificationChannel(NotificationChannel channel) => _channels.TryAdd(channel.Id, channel);
        public void Notify(int id, Notification notification) => Active[id] = notification;
        public void Cancel(int id) => Active.Remove(id);

        /// <summary>A tap on the notification: it goes if it auto-cancels, and its content intent is sent.</summary>
        public void Open(int id)
        {
            var n = Active[id];
            if (n.AutoCancel) Cancel(id);
            n.ContentIntent?.Send();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context) => Context = context;
        public Context Context { get; }
        public string Title { get; protected set; }
        public View Content { get; set; }
        internal Action Dismissed;
        public bool IsShowing => ActivityThread.Current.Dialogs.Contains(this);

        public void Show()
        {
            if (Content != null) Content.Attached = true;
            if (!IsShowing) ActivityThread.Current.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            if (ActivityThread.Current.Dialogs.Remove(this)) Dismissed?.Invoke();
        }

        /// <summary>
        /// Cancel only dismisses in this stub; on Android it also calls the dialog's cancel
        /// listener.
        /// </summary>
        public void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler, int Which)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>, int)>();

        /// <summary>A button pressed: the dialog closes, then the button's handler runs.</summary>
        public void Click(string text)
        {
            var b = Buttons.First(x => x.Text == text);
            Dismiss();
            b.Handler?.Invoke(this, new DialogClickEventArgs(b.Which));
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog _dialog;
            public Builder(Context context) => _dialog = new AlertDialog(context);
            public Builder SetTitle(string title) { _dialog.Title = title; return this; }
            public Builder SetMessage(string message) { _dialog.Message = message; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.Buttons.Add((text, handler, -1)); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _dialog.Buttons.Add((text, handler, -2)); return this; }
            public AlertDialog Create() => _dialog;
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        /// <summary>
        /// is24HourView is ignored in this stub; on Android it chooses between a 24-hour and an
        /// AM/PM picker.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            var picker = new TimePicker(context) { Hour = hourOfDay, Minute = minute };
            Content = picker;
            Buttons.Add(("OK", (s, e) => listener.OnTimeSet(picker, picker.Hour, picker.Minute), -1));
            Buttons.Add(("Cancel", null, -2));
        }

        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }
    }
}
