// Stand-in for Android.Views and Android.Widget: a view tree inflated from the app's own layout XML (ids from its
// Resource class), clicks and touches, text fields, check and radio buttons, spinners with adapters, toasts, menus,
// gestures and the window manager that holds a service's overlay windows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum MotionEventActions { Down = 0, Up = 1 }
    [Flags] public enum GravityFlags { Center = 17 }
    public enum WindowManagerTypes { Phone = 2002, ApplicationOverlay = 2038 }
    [Flags] public enum WindowManagerFlags { NotFocusable = 8 }

    public class View : Java.Lang.Object
    {
        public View(Context context) => Context = context;
        public Context Context { get; }
        public int Id { get; set; } = -1;
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public Drawable Background { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        /// <summary>Set on the root of a window (activity content, overlay, dialog) while the window shows.</summary>
        internal bool Attached;
        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        public bool IsShown => Visibility == ViewStates.Visible && (Parent?.IsShown ?? Attached);
        public virtual bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }
        public bool DispatchTouchEvent(MotionEvent e)
        {
            if (Touch == null) return false;
            var args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }
        public virtual View FindViewById(int id) => id != -1 && id == Id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public IReadOnlyList<View> Children => _children;
        public int ChildCount => _children.Count;
        /// <summary>
        /// A negative index throws here, unlike Android, which gives null for any index outside the
        /// children.
        /// </summary>
        public View GetChildAt(int index) => index < _children.Count ? _children[index] : null;
        /// <summary>
        /// No check that the child already has a parent; Android throws an IllegalStateException in
        /// that case.
        /// </summary>
        public void AddView(View child) { _children.Add(child); child.Parent = this; }
        public void RemoveView(View view) { if (_children.Remove(view)) view.Parent = null; }
        public override View FindViewById(int id) => base.FindViewById(id) ?? _children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int WrapContent = -2;
            /// <summary>
            /// Width and height are dropped in this stub, unlike Android, which keeps them on the
            /// params.
            /// </summary>
            public LayoutParams(int width, int height) { }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        /// <summary>
        /// Type, flags and format are ignored here; Android applies them to the window.
        /// </summary>
        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h) { }
        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public interface IWindowManager
    {
        void AddView(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    /// <summary>The windows added over everything else, top last; only the thread that added one may remove it.</summary>
    public sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        readonly List<View> _views = new List<View>();
        readonly Dictionary<View, int> _threads = new Dictionary<View, int>();
        public List<View> Views { get { lock (_views) return _views.ToList(); } }
        /// <summary>
        /// Adding a view that is already added just adds it again here; Android throws an
        /// IllegalStateException for that.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params) { lock (_views) { _views.Add(view); _threads[view] = Environment.CurrentManagedThreadId; } view.Attached = true; }
        public void RemoveView(View view)
        {
            lock (_views)
            {
                if (_threads.TryGetValue(view, out var thread) && thread != Environment.CurrentManagedThreadId)
                    throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
                if (!_views.Remove(view)) throw new ArgumentException("View not attached to window manager");
            }
            view.Attached = false;
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace App = "http://schemas.android.com/apk/res-auto";
        static readonly Dictionary<string, Type> ViewTypes = typeof(View).Assembly.GetTypes().Where(t => typeof(View).IsAssignableFrom(t)).ToDictionary(t => t.Name);
        readonly Context _context;
        LayoutInflater(Context context) => _context = context;
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(_context.Resources.Xml(resource));
            if (!attachToRoot || root == null) return view;
            root.AddView(view);
            return root;
        }

        /// <summary>The element's class (by its simple name), with its id, text (an @string/ one looked up), hint, visibility, menu and children.</summary>
        View Build(XElement e)
        {
            var res = _context.Resources;
            string Attr(string name) => Content.Res.Resources.Attr(e, name);
            var name = e.Name.LocalName;
            // An element whose class is not a View type in this assembly throws
            // KeyNotFoundException here; Android throws an InflateException. Attributes other than
            // those read below are ignored.
            var view = (View)Activator.CreateInstance(ViewTypes[name.Substring(name.LastIndexOf('.') + 1)], _context);
            if (Attr("id") is string id) view.Id = res.Reference(id);
            if (Attr("visibility") is string visibility) view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (view is TextView text) { text.Text = Attr("text") is string t && t.StartsWith("@string/") ? res.GetString(res.Reference(t)) : Attr("text") ?? ""; text.Hint = Attr("hint"); }
            if (view is Android.Support.Design.Widget.BottomNavigationView nav) nav.InflateMenu(res.Reference((string)e.Attribute(App + "menu")));
            if (view is ViewGroup group) foreach (var child in e.Elements()) group.AddView(Build(child));
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsChecked { get; set; }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    sealed class Menu : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> _items = new List<IMenuItem>();
        public int Size() => _items.Count;
        public IMenuItem GetItem(int index) => _items[index];
        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, Title = title };
            _items.Add(item);
            return item;
        }

        sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public int ItemId { get; set; }
            public string Title { get; set; }
            public bool IsChecked { get; set; }
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        readonly Context _context;
        public MenuInflater(Context context) => _context = context;
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in _context.Resources.Xml(menuRes).Elements("item"))
                menu.Add(0, _context.Resources.Reference(Content.Res.Resources.Attr(item, "id")), 0, Content.Res.Resources.Attr(item, "title"));
        }
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; private set; }
        public long EventTime { get; private set; }
        /// <summary>
        /// Down time, position and meta state are dropped in this stub; Android keeps them on the
        /// event.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) =>
            new MotionEvent { Action = action, EventTime = eventTime };
    }

    /// <summary>Reports a second touch-down within 300 ms of the last touch-up as a double tap; as on Android, the touch-up
    /// that ends a double tap starts no new one.</summary>
    public class GestureDetector : Java.Lang.Object
    {
        readonly IOnGestureListener _listener;
        long _lastUp = long.MinValue / 2;
        bool _doubled;
        public GestureDetector(Context context, IOnGestureListener listener) => _listener = listener;
        public event EventHandler<DoubleTapEventArgs> DoubleTap;

        public bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up) { if (!_doubled) _lastUp = e.EventTime; return true; }
            bool handled = _listener.OnDown(e);
            // Only the time gap is checked in this stub; Android also needs the second touch-down
            // to land near the first.
            _doubled = e.EventTime - _lastUp <= 300;
            if (_doubled) DoubleTap?.Invoke(this, new DoubleTapEventArgs(true, e));
            _lastUp = long.MinValue / 2;
            return handled;
        }

        public interface IOnGestureListener
        {
            bool OnDown(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnDoubleTap(MotionEvent e) => false;
        }

        public class DoubleTapEventArgs : EventArgs
        {
            public DoubleTapEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction { Done = 6 }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        string _text;
        /// <summary>
        /// The duration is ignored here; Show only adds the text to ActivityThread.Toasts.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { _text = text };
        public void Show() => ActivityThread.Current.Toasts.Add("Toast: " + _text);
    }

    public class FrameLayout : ViewGroup { public FrameLayout(Context context) : base(context) { } }
    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }
    public class RelativeLayout : ViewGroup { public RelativeLayout(Context context) : base(context) { } }
    public class ScrollView : FrameLayout { public ScrollView(Context context) : base(context) { } }

    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set; } = "";
        public string Hint { get; set; }
        public float TextSize { get; set; }
        public Typeface Typeface { get; private set; }
        public PaintFlags PaintFlags { get; set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
        /// <summary>
        /// The color is dropped in this stub, unlike Android, which sets it.
        /// </summary>
        public void SetTextColor(Color color) { }
        public event EventHandler<EditorActionEventArgs> EditorAction;
        public void OnEditorAction(ImeAction actionCode) => EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode));

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId) { Handled = handled; ActionId = actionId; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
        }
    }

    public class Button : TextView { public Button(Context context) : base(context) { } }
    public class EditText : TextView { public EditText(Context context) : base(context) { } }

    /// <summary>A click toggles it first, then the click listeners run; a checked radio button unchecks the others in its group.</summary>
    public class CompoundButton : Button
    {
        bool _checked;
        public CompoundButton(Context context) : base(context) { }
        public bool Checked
        {
            get => _checked;
            set { _checked = value; if (value && Parent is RadioGroup group) group.Check(this); }
        }
        protected virtual void Toggle() => Checked = !Checked;
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }
    }

    public class CheckBox : CompoundButton { public CheckBox(Context context) : base(context) { } }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        protected override void Toggle() => Checked = true;
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public int CheckedRadioButtonId => Children.OfType<RadioButton>().FirstOrDefault(r => r.Checked)?.Id ?? -1;
        internal void Check(CompoundButton button) { foreach (var r in Children.OfType<RadioButton>()) if (r != button) r.Checked = false; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        /// <summary>
        /// The resource name is only looked up, so an unknown id fails, but no image is kept on the
        /// view.
        /// </summary>
        public void SetImageResource(int resId) => Context.Resources.GetResourceEntryName(resId);
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context) { }
        public int Hour { get; set; }
        public int Minute { get; set; }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) => Position = position;
            public int Position { get; }
        }
    }

    public class Spinner : AdapterView
    {
        ArrayAdapter _adapter;
        int _reported = -2;
        public Spinner(Context context) : base(context) { }
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public int SelectedItemPosition { get; private set; } = -1;
        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : _adapter.GetItem(SelectedItemPosition);

        public ArrayAdapter Adapter
        {
            get => _adapter;
            // A null adapter throws here on value.Count; Android accepts null.
            set { _adapter = value; _reported = -2; SetSelection(value.Count > 0 ? 0 : -1); }
        }

        public void SetSelection(int position)
        {
            SelectedItemPosition = position;
            ActivityThread.Current.Post(Layout);
        }

        /// <summary>The layout pass after a change: a selection other than the last one reported is reported.</summary>
        void Layout()
        {
            if (SelectedItemPosition < 0 || SelectedItemPosition == _reported) return;
            _reported = SelectedItemPosition;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, _reported, _reported));
        }
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        readonly System.Collections.IList _objects;
        public ArrayAdapter(Context context, int textViewResourceId, System.Collections.IList objects) => _objects = objects;
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId));
        public int Count => _objects.Count;
        /// <summary>
        /// The item comes back as its string, unlike Android, which returns the stored object.
        /// </summary>
        public Java.Lang.Object GetItem(int position) => _objects[position]?.ToString();
        public int GetPosition(Java.Lang.Object item)
        {
            for (int i = 0; i < Count; i++) if (Equals(GetItem(i), item)) return i;
            return -1;
        }
        /// <summary>
        /// The drop-down layout is ignored in this stub.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
    }
}
