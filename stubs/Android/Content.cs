// Stand-in for Android.Content: the app's Context (all of it served by ActivityThread), intents, receivers, shared
// preferences, the clipboard, and the app's resources and assets read from the app assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }
    [Flags] public enum ActivityFlags { ClearTop = 0x04000000, NewTask = 0x10000000 }

    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm", ClipboardService = "clipboard", NotificationService = "notification", WindowService = "window";
        static ActivityThread Thread => ActivityThread.Current;

        public Context ApplicationContext => Thread.AppContext;
        public string PackageName => Thread.PackageName;
        public Res.AssetManager Assets => Thread.Assets;
        public Res.Resources Resources => Thread.Resources;
        /// <summary>
        /// An unknown service name throws KeyNotFoundException from the dictionary here, where
        /// Android returns null.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => Thread.Services[name];
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Thread.Preferences(name);
        public virtual void StartActivity(Intent intent) => Thread.StartActivity(intent, null, -1);
        public ComponentName StartService(Intent service) => Thread.StartService(service);
        /// <summary>
        /// Starts the service exactly as StartService does, with no check, as Android makes from
        /// version 8 on, that the service moves to the foreground soon after.
        /// </summary>
        public ComponentName StartForegroundService(Intent service) => Thread.StartService(service);
        public void SendBroadcast(Intent intent) => Thread.SendBroadcast(intent);
        /// <summary>
        /// Always returns null here, so a sticky broadcast that was already sent never comes back
        /// from this call as it can on Android.
        /// </summary>
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { Thread.Registered.Add((receiver, filter)); return null; }
        /// <summary>
        /// A receiver that was never registered is skipped without error here, while Android throws
        /// IllegalArgumentException.
        /// </summary>
        public void UnregisterReceiver(BroadcastReceiver receiver) => Thread.Registered.RemoveAll(r => r.Receiver == receiver);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);

        /// <summary>Keeps the broadcast open past OnReceive; the phone ends no receiver early, so Finish has nothing to close.</summary>
        public PendingResult GoAsync() => new PendingResult();

        public sealed class PendingResult : Java.Lang.Object
        {
            public void Finish() { }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Permission { get; set; }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON", ActionUserPresent = "android.intent.action.USER_PRESENT",
            ActionDateChanged = "android.intent.action.DATE_CHANGED", ActionSend = "android.intent.action.SEND", ActionChooser = "android.intent.action.CHOOSER",
            ExtraText = "android.intent.extra.TEXT", ExtraEmail = "android.intent.extra.EMAIL", ExtraSubject = "android.intent.extra.SUBJECT",
            ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE";

        readonly Bundle _extras = new Bundle();
        public Intent() { }
        public Intent(string action) => Action = action;
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// The context is ignored and only Target is set, so Component stays null; Android's
        /// constructor sets the component from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type) => Target = type;

        /// <summary>The app's own class that an explicit intent names.</summary>
        public Type Target { get; private set; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; private set; }
        public ComponentName Component { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Bundle Extras => _extras.Values.Count == 0 ? null : _extras;

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetClass(Context packageContext, Type type) { Target = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent PutExtra(string name, string value) { _extras.Values[name] = value; return this; }
        public Intent PutExtra(string name, string[] value) { _extras.Values[name] = value; return this; }
        public Intent PutExtra(string name, Intent value) { _extras.Values[name] = value; return this; }
        public string GetStringExtra(string name) => _extras.GetString(name);

        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraIntent, target).PutExtra(ExtraTitle, title);

        /// <summary>Same action, data, type, package and class: what makes two PendingIntents the same.</summary>
        public bool FilterEquals(Intent other) => other != null && Action == other.Action && Data?.ToString() == other.Data?.ToString()
            && Type == other.Type && Package == other.Package && Target == other.Target && Component?.ToString() == other.Component?.ToString();

        public override string ToString() => string.Join(" ", new object[] { Action, Data, Type, Package, Component, Target?.Name }.Where(p => p != null)
            .Concat(_extras.Values.Select(e => e.Key + "=" + (e.Value is string[] a ? string.Join(",", a) : e.Value is Intent i ? "(" + i + ")" : e.Value))));
    }

    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> _actions = new List<string>();
        public int Priority { get; set; }
        public void AddAction(string action) => _actions.Add(action);
        public bool HasAction(string action) => _actions.Contains(action);
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;
        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    /// <summary>A preferences file, kept for the life of the app's process; an editor's changes land on Apply.</summary>
    sealed class SharedPreferences : ISharedPreferences
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public int GetInt(string key, int defValue) => Values.TryGetValue(key, out var v) ? (int)v : defValue;
        public string GetString(string key, string defValue) => Values.TryGetValue(key, out var v) ? (string)v : defValue;
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences _prefs;
            readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            public Editor(SharedPreferences prefs) => _prefs = prefs;
            public ISharedPreferencesEditor PutInt(string key, int value) { _changes[key] = value; return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { _changes[key] = value; return this; }
            public void Apply()
            {
                foreach (var c in _changes) _prefs.Values[c.Key] = c.Value;
                _changes.Clear();
            }
        }
    }

    public class ClipData : Java.Lang.Object
    {
        public string Label { get; private set; }
        public string Text { get; private set; }
        public static ClipData NewPlainText(string label, string text) => new ClipData { Label = label, Text = text };
    }

    public class ClipboardManager : Java.Lang.Object
    {
        public ClipData PrimaryClip { get; set; }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's assets: files embedded in the app assembly as assets/...</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        readonly Assembly _app;
        internal AssetManager(Assembly app) => _app = app;
        public Stream Open(string fileName) => _app.GetManifestResourceStream("assets/" + fileName) ?? throw new FileNotFoundException(fileName);
    }

    /// <summary>The app's resources: ids from its Resource class (ResourceDesignerAttribute), files embedded as res/type/name.xml.</summary>
    public sealed class Resources : Java.Lang.Object
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        readonly Assembly _app;
        readonly Dictionary<int, (string Type, string Name)> _names = new Dictionary<int, (string, string)>();

        internal Resources(Assembly app)
        {
            _app = app;
            var designer = app.GetCustomAttribute<Android.Runtime.ResourceDesignerAttribute>();
            foreach (var type in app.GetType(designer.FullName).GetNestedTypes())
                foreach (var f in type.GetFields().Where(f => f.IsLiteral))
                    _names[(int)f.GetRawConstantValue()] = (type.Name.ToLowerInvariant(), f.Name);
        }

        public string GetResourceEntryName(int resid) => Find(resid).Name;
        public string GetResourceTypeName(int resid) => Find(resid).Type;
        /// <summary>
        /// defPackage is ignored here, and name must be the bare entry, while Android also accepts
        /// a full "package:type/entry" name; a miss gives 0, as on Android.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => _names.FirstOrDefault(n => n.Value == (defType, name)).Key;

        (string Type, string Name) Find(int resid) => _names.TryGetValue(resid, out var n) ? n : throw new NotFoundException("resource 0x" + resid.ToString("x8"));

        /// <summary>The id that an attribute such as "@+id/mulai" or "@menu/main" names.</summary>
        internal int Reference(string value)
        {
            var parts = value.TrimStart('@', '+').Split('/');
            return GetIdentifier(parts[1], parts[0], null);
        }

        /// <summary>A layout's or menu's XML.</summary>
        internal XElement Xml(int id)
        {
            var (type, name) = Find(id);
            using var s = _app.GetManifestResourceStream("res/" + type + "/" + name + ".xml");
            return XDocument.Load(s).Root;
        }

        /// <summary>
        /// Only \' is unescaped here, while Android's resource compiler also turns other escapes
        /// such as \n and \" into their characters.
        /// </summary>
        public string GetString(int id) => Value("string", id).Value.Replace("\\'", "'");
        public string[] GetStringArray(int id) => Value("string-array", id).Elements("item").Select(i => i.Value).ToArray();

        XElement Value(string element, int id)
        {
            var name = GetResourceEntryName(id);
            // A name missing from every values file makes First throw InvalidOperationException
            // here, not the NotFoundException that Android throws.
            return _app.GetManifestResourceNames().Where(n => n.StartsWith("res/values"))
                .SelectMany(n => { using var s = _app.GetManifestResourceStream(n); return XDocument.Load(s).Root.Elements(element).ToList(); })
                .First(e => (string)e.Attribute("name") == name);
        }

        internal static string Attr(XElement e, string name) => (string)e.Attribute(A + name);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
