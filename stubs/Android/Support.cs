// Stand-in for the Android support libraries (v4 fragments and NotificationCompat, v7 AppCompat and CardView, design
// BottomNavigationView and Snackbar), run by stubs/Android's ActivityThread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        public Bundle Arguments { get; set; }
        public Android.App.Activity Activity { get; private set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public bool HasOptionsMenu { get; set; }
        public FragmentManager FragmentManager { get; private set; }
        internal void Attach(Android.App.Activity activity, FragmentManager manager) { Activity = activity; FragmentManager = manager; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
    }

    /// <summary>Shows its dialog while added: OnCreateDialog's, holding OnCreateView's view when there is one.</summary>
    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
        public int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();
        public void Dismiss() => FragmentManager.Dismissed(this);

        internal void ShowDialog(LayoutInflater inflater)
        {
            Dialog = OnCreateDialog(null);
            View = OnCreateView(inflater, null, null);
            if (View != null) Dialog.Content = View;
            Dialog.Dismissed = () => FragmentManager.Dismissed(this);
            Dialog.Show();
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager _manager;
        readonly List<(char Op, Fragment Fragment, int Container, string Tag)> _ops = new List<(char, Fragment, int, string)>();
        bool _addToBackStack;
        internal FragmentTransaction(FragmentManager manager) => _manager = manager;
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) { _ops.Add(('r', fragment, containerViewId, null)); return this; }
        public FragmentTransaction Add(Fragment fragment, string tag) { _ops.Add(('a', fragment, 0, tag)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { _ops.Add(('d', fragment, 0, null)); return this; }
        /// <summary>
        /// The name is ignored; Android keeps it so that a pop by name can return to this entry.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) { _addToBackStack = true; return this; }
        /// <summary>Runs on the main thread once it is free, as Android's commit does.</summary>
        public int Commit() { ActivityThread.Current.Post(() => _manager.Run(_ops, _addToBackStack)); return 0; }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly Android.App.Activity _activity;
        readonly List<(Fragment Fragment, int Container, string Tag)> _added = new List<(Fragment, int, string)>();
        /// <summary>Each entry: what its transaction added (true) and removed (false), in order.</summary>
        readonly Stack<List<(bool Add, Fragment Fragment, int Container, string Tag)>> _backStack = new Stack<List<(bool, Fragment, int, string)>>();
        internal FragmentManager(Android.App.Activity activity) => _activity = activity;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => tag == null ? null : _added.FirstOrDefault(a => a.Tag == tag).Fragment;

        internal void Run(List<(char Op, Fragment Fragment, int Container, string Tag)> ops, bool addToBackStack)
        {
            var done = new List<(bool, Fragment, int, string)>();
            foreach (var op in ops)
            {
                foreach (var old in _added.Where(a => op.Op == 'r' ? a.Container == op.Container : op.Op == 'd' && a.Fragment == op.Fragment).ToList())
                {
                    Remove(old.Fragment);
                    done.Add((false, old.Fragment, old.Container, old.Tag));
                }
                if (op.Op == 'd') continue;
                Add(op.Fragment, op.Container, op.Tag);
                done.Add((true, op.Fragment, op.Container, op.Tag));
            }
            if (addToBackStack) _backStack.Push(done);
            _activity.InvalidateOptionsMenu();
        }

        void Add(Fragment fragment, int container, string tag)
        {
            _added.Add((fragment, container, tag));
            fragment.Attach(_activity, this);
            fragment.OnCreate(null);
            var inflater = LayoutInflater.From(_activity);
            if (fragment is DialogFragment dialog) { dialog.ShowDialog(inflater); return; }
            var parent = _activity.FindViewById<ViewGroup>(container);
            fragment.View = fragment.OnCreateView(inflater, parent, null);
            if (fragment.View != null) parent.AddView(fragment.View);
        }

        void Remove(Fragment fragment)
        {
            _added.RemoveAll(a => a.Fragment == fragment);
            if (fragment is DialogFragment dialog) dialog.Dialog?.Dismiss();
            else fragment.View?.Parent?.RemoveView(fragment.View);
        }

        /// <summary>Undoes the last transaction put on the back stack.</summary>
        internal bool PopBackStackImmediate()
        {
            if (_backStack.Count == 0) return false;
            foreach (var (add, fragment, container, tag) in Enumerable.Reverse(_backStack.Pop()))
                if (add) Remove(fragment); else Add(fragment, container, tag);
            _activity.InvalidateOptionsMenu();
            return true;
        }

        /// <summary>A dialog fragment closed: its back stack entry is popped, or it is removed.</summary>
        internal void Dismissed(DialogFragment fragment)
        {
            if (!_added.Any(a => a.Fragment == fragment)) return;
            if (_backStack.Count > 0 && _backStack.Peek().Any(o => o.Add && o.Fragment == fragment)) PopBackStackImmediate();
            else { Remove(fragment); _activity.InvalidateOptionsMenu(); }
        }

        internal void CreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            foreach (var f in _added.Select(a => a.Fragment).Where(f => f.HasOptionsMenu).ToList()) f.OnCreateOptionsMenu(menu, inflater);
        }

        internal bool OptionsItemSelected(IMenuItem item) => _added.Select(a => a.Fragment).Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));
    }

    public class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification _notification = new Notification();
            public Builder(Context context, string channelId) => _notification.ChannelId = channelId;
            public Builder SetAutoCancel(bool autoCancel) { _notification.AutoCancel = autoCancel; return this; }
            public Builder SetContentTitle(string title) { _notification.Title = title; return this; }
            public Builder SetContentText(string text) { _notification.Text = text; return this; }
            public Builder SetContentIntent(PendingIntent intent) { _notification.ContentIntent = intent; return this; }
            public Builder SetStyle(Style style) { _notification.BigText = (style as BigTextStyle)?.Text; return this; }
            public Builder AddAction(int icon, string title, PendingIntent intent) { _notification.Actions.Add((title, intent)); return this; }
            // What the status bar draws: icon, time, colour, sound, priority, lights.
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetWhen(long when) => this;
            public Builder SetColor(int argb) => this;
            public Builder SetSound(Android.Net.Uri sound) => this;
            public Builder SetPriority(int pri) => this;
            public Builder SetLights(int argb, int onMs, int offMs) => this;
            /// <summary>
            /// Every call returns the same Notification object, which later setter calls still
            /// change; NotificationCompat builds a new one each time.
            /// </summary>
            public Notification Build() => _notification;
        }

        public abstract class Style : Java.Lang.Object { }

        public class BigTextStyle : Style
        {
            internal string Text;
            public BigTextStyle BigText(string cs) { Text = cs; return this; }
            /// <summary>
            /// The summary text is dropped; only BigText reaches the notification.
            /// </summary>
            public BigTextStyle SetSummaryText(string cs) => this;
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// Builds a Drawable from the resource's entry name alone instead of loading the resource
        /// as Android does.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) =>
            new Android.Graphics.Drawables.Drawable(context.Resources.GetResourceEntryName(id));
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        /// <summary>
        /// Never null here, while Android gives null when the activity's theme has no action bar.
        /// </summary>
        public ActionBar SupportActionBar { get; } = new ActionBar();
        public Android.Support.V4.App.FragmentManager SupportFragmentManager => Fragments;
    }

    public class ActionBar : Java.Lang.Object
    {
        public bool HomeAsUp { get; private set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        /// <summary>
        /// The flag is ignored here.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        AlertDialog(Context context) : base(context) { }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context) { }
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class CardView : FrameLayout { public CardView(Context context) : base(context) { } }
}

namespace Android.Support.Design.Widget
{
    using Android.Support.Design.Internal;

    /// <summary>Its menu becomes a menu view with an item view per item (the item's id); a click selects the item.</summary>
    public class BottomNavigationView : FrameLayout
    {
        public BottomNavigationView(Context context) : base(context) { }
        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal void InflateMenu(int resId)
        {
            var menuView = new BottomNavigationMenuView(Context);
            var menu = new Menu();
            new MenuInflater(Context).Inflate(resId, menu);
            for (int i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                var view = new BottomNavigationItemView(Context) { Id = item.ItemId, ItemData = item };
                view.Click += (s, e) => Select(item);
                menuView.AddView(view);
            }
            menu.GetItem(0).IsChecked = true;
            AddView(menuView);
        }

        void Select(IMenuItem item)
        {
            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (args.Handled)
                foreach (var view in ((ViewGroup)GetChildAt(0)).Children.OfType<BottomNavigationItemView>()) view.ItemData.IsChecked = view.ItemData == item;
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    public sealed class Snackbar : Java.Lang.Object
    {
        public const int LengthShort = -1;
        string _text, _action;
        public static Snackbar Make(View view, string text, int duration) => new Snackbar { _text = text };
        /// <summary>
        /// The listener is dropped, so the action never runs; Android calls it when the action is
        /// tapped.
        /// </summary>
        public Snackbar SetAction(string text, Action<View> listener) { _action = text; return this; }
        /// <summary>
        /// Records the text, with the action's label in brackets, in the current ActivityThread's
        /// Toasts list instead of drawing anything; the view and duration given to Make are unused.
        /// </summary>
        public void Show() => ActivityThread.Current.Toasts.Add("Snackbar: " + _text + (_action == null ? "" : " [" + _action + "]"));
    }
}

namespace Android.Support.Design.Internal
{
    public class BottomNavigationMenuView : FrameLayout
    {
#pragma warning disable 0414 // read only through reflection, as the app's BottomNavigationViewUtils does
        bool mShiftingMode = true;
#pragma warning restore 0414
        public BottomNavigationMenuView(Context context) : base(context) { }
        /// <summary>
        /// Does nothing here; the design library refreshes its item views from the menu.
        /// </summary>
        public void UpdateMenuView() { }
    }

    public class BottomNavigationItemView : FrameLayout
    {
        public BottomNavigationItemView(Context context) : base(context) { }
        public IMenuItem ItemData { get; internal set; }
        public bool ShiftingMode { get; private set; }
        /// <summary>
        /// Only stores the flag; no layout change follows.
        /// </summary>
        public void SetShiftingMode(bool enabled) => ShiftingMode = enabled;
        public void SetChecked(bool @checked) => ItemData.IsChecked = @checked;
    }
}
