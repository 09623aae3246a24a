// Stand-in for Mono.Android's runtime glue (Android.Runtime), the framework's own resource ids (Android.Resource)
// and the small system classes the app calls: Android.OS, Android.Net, Android.Util, Android.Provider,
// Android.Graphics, Android.Media.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    public static class Extensions
    {
        public static T JavaCast<T>(this Java.Lang.Object instance) => (T)(object)instance;
    }

    /// <summary>Names the app's Resource class, as Resource.designer.cs declares it.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;
        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        /// <summary>Library resource ids are renumbered into the app's at start; here every id is final already.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    /// <summary>The framework's resource ids that the app names.</summary>
    public sealed class Resource
    {
        public sealed class Id { public const int Home = 16908332; }
        public sealed class Layout { public const int SimpleSpinnerItem = 17367048, SimpleSpinnerDropDownItem = 17367049; }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { O = 26 }

    /// <summary>The headless phone: Android 8.0 (API 26).</summary>
    public static class Build
    {
        /// <summary>Set by a test that needs another maker's phone.</summary>
        public static string Manufacturer { get; set; } = "Headless";
        public static string Model { get; set; } = "Device stub";
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
            public static string Release => "8.0.0";
        }
    }

    public interface IBinder { }

    /// <summary>Named by a using alias in the app's service, which takes nothing from it.</summary>
    public static class Version { }

    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        public void PutString(string key, string value) => Values[key] = value;
        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;
        public ICollection<string> KeySet() => Values.Keys.ToList();
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string _text;
        Uri(string text) => _text = text;
        public static Uri Parse(string uriString) => new Uri(uriString);
        public string Scheme => _text.Contains(':') ? _text.Substring(0, _text.IndexOf(':')) : null;
        public override string ToString() => _text;
    }
}

namespace Android.Util
{
    /// <summary>Logcat: the lines go to the debug trace.</summary>
    public static class Log
    {
        public static int Debug(string tag, string msg) { System.Diagnostics.Debug.WriteLine(tag + ": " + msg); return 0; }
        public static int Debug(string tag, string format, params object[] args) => Debug(tag, string.Format(format, args));
        public static int Warn(string tag, string msg) { System.Diagnostics.Debug.WriteLine(tag + ": " + msg); return 0; }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION";

        /// <summary>The manifest asks for the permission and the user allowed it on the settings screen.</summary>
        public static bool CanDrawOverlays(Context context) =>
            ActivityThread.Current.HasPermission("android.permission.SYSTEM_ALERT_WINDOW") && ActivityThread.Current.OverlayAllowed;
    }

    /// <summary>The system's "display over other apps" screen for the app: one switch; back returns to the app.</summary>
    sealed class ManageOverlayPermissionActivity : Activity
    {
        protected internal override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            Title = "Display over other apps";
            var allow = new Android.Widget.CheckBox(this) { Text = "Allow display over other apps", Checked = ActivityThread.Current.OverlayAllowed };
            allow.Click += (s, e) => ActivityThread.Current.OverlayAllowed = allow.Checked;
            SetContentView(allow);
        }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0 }
    [Flags] public enum PaintFlags { UnderlineText = 8 }
    public enum Format { Translucent = -3 }

    /// <summary>A font from the app's assets; a text screen draws no glyphs, so it only names the file.</summary>
    public sealed class Typeface : Java.Lang.Object
    {
        public string Path { get; private set; }
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface { Path = path };
    }

    public readonly struct Color
    {
        readonly int _argb;
        Color(int argb) => _argb = argb;
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color ParseColor(string colorString) => new Color(unchecked((int)(Convert.ToUInt32(colorString.TrimStart('#'), 16) | (colorString.Length == 7 ? 0xFF000000 : 0))));
        public static implicit operator int(Color color) => color._argb;
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable resource, by name.</summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable(string name) => Name = name;
        public string Name { get; }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Notification = 2 }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/notification_sound");
    }

    /// <summary>Plays nothing: Start records the source in ActivityThread.Played, and it plays until Stop.</summary>
    public class MediaPlayer : Java.Lang.Object
    {
        Android.Net.Uri _source;
        bool _prepared;
        public bool IsPlaying { get; private set; }

        public Task SetDataSourceAsync(Context context, Android.Net.Uri uri) { _source = uri; return Task.CompletedTask; }
        public void Prepare() => _prepared = _source != null ? true : throw new InvalidOperationException("no data source");
        public event EventHandler Prepared;
        /// <summary>Prepares, then tells Prepared on the main thread, as the player does once the stream is buffered.</summary>
        public void PrepareAsync() { Prepare(); ActivityThread.Current.Post(() => Prepared?.Invoke(this, EventArgs.Empty)); }
        public void Start()
        {
            if (!_prepared) throw new InvalidOperationException("not prepared");
            IsPlaying = true;
            ActivityThread.Current.Played.Add(_source.ToString());
        }
        public void Stop() => IsPlaying = false;
    }
}

// Namespaces the app imports and takes nothing from; a namespace exists only through a type.
namespace Android.Text { static class Namespace { } }
namespace Android.Text.Method { static class Namespace { } }
namespace Android.Locations { static class Namespace { } }
