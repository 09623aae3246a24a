// Stand-in for the phone: the native Android app (run by stubs/Android's ActivityThread) drawn as text, and a finger for it.
//
// Screen format, one item a line:
//   == UtamaActivity "Qur'an Guard" ==        the top activity and its title ("== home screen ==" when none is left,
//                                             then "Icon: Qur'an Guard", the app's icon that a tap opens)
//   Menu: Donasi | Up                         its options menu (Up when the action bar shows it)
//   [tabs] *Beranda* | Pengaturan             a bottom navigation's items, the checked one starred
//   Type[ id][ "label or hint"]: value        each shown view that has an id or a text, in tree order (layouts that
//                                             hold views are walked, not printed): text; on|off for a check or radio
//                                             button; a spinner's items, the selected one starred; HH:mm; (disabled)
//   == window ==                              each overlay window a service added, then its views
//   == dialog[ "Title"] ==[ message][ [Button] ...]   each open dialog, then its views
//   Toast: text | Snackbar: text [action]     shown since the last command began
//   Notification id: title: text[ [action] ...]   the status bar
//   Playing: source                           what the media player started since the last command began
// Commands: tap <text, id or menu item> (a view that reads touches gets a double tap; else the click goes to it or the
//   nearest parent that takes clicks) | type <id or hint> <text> (then the keyboard's Done) | pick <id> <item> (a
//   spinner's item, by text or its start; a time picker's HH:mm) | back | answer <button> | broadcast <action>
//   [key=value ...] (extras; a cloud message is `broadcast com.google.android.c2dm.intent.RECEIVE pesan=text`) | alarm
//   (the alarms that are due go off; the clock is the system's, in the local time zone, e.g. TZ=Etc/GMT-7). Other
//   apps' screens the app opens show as "Opened: intent" (Phone.Opened).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Support.Design.Internal;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace DeviceStub
{
    public class AndroidDriver : Driver
    {
        class Node { public View View; public string Name, Text, Hint; public int Layer; public Action Act; }

        readonly Type _launcher;
        List<Node> _nodes = new List<Node>();
        StringBuilder _sb;
        int _layer, _toasts, _played, _opened;
        public ActivityThread Thread { get; private set; }

        public AndroidDriver(Type launcher) => _launcher = launcher;

        public override void Launch() => Thread = ActivityThread.Launch(_launcher, SynchronizationContext.Current);

        void Begin() { _toasts = Thread.Toasts.Count; _played = Thread.Played.Count; }

        // ---- the screen ----

        public override string Screen()
        {
            _sb = new StringBuilder();
            _nodes = new List<Node>();
            _layer = 0;
            while (_opened < Thread.Opened.Count) Phone.Opened.Add(Thread.Opened[_opened++]);
            var top = Thread.Top;
            Line(top == null ? "== home screen ==" : "== " + top.GetType().Name + Quote(top.Title) + " ==");
            if (top == null)
            {
                Line("Icon: " + Thread.Label);
                Add(null, null, Thread.Label, () => Thread.AppContext.StartActivity(new Intent(Thread.AppContext, _launcher).SetAction("android.intent.action.MAIN")));
            }
            else
            {
                var items = Enumerable.Range(0, top.OptionsMenu?.Size() ?? 0).Select(top.OptionsMenu.GetItem).ToList();
                if (items.Count > 0) Line("Menu: " + string.Join(" | ", items.Select(i => i.Title)));
                foreach (var item in items) Add(null, null, item.Title, () => top.OnMenuItemSelected(item));
                Walk(top.ContentView);
            }
            _layer = 1;
            foreach (var window in Thread.Windows.Views)
            {
                Line("== window ==");
                Walk(window);
            }
            foreach (var dialog in Thread.Dialogs.ToList())
            {
                _layer++;
                var alert = dialog as AlertDialog;
                Line("== dialog" + Quote(dialog.Title) + " ==" + (alert?.Message == null ? "" : " " + alert.Message)
                    + string.Concat(alert?.Buttons.Select(b => " [" + b.Text + "]") ?? Enumerable.Empty<string>()));
                foreach (var b in alert?.Buttons.ToList() ?? new List<(string, EventHandler<DialogClickEventArgs>, int)>()) Add(null, null, b.Text, () => alert.Click(b.Text));
                Walk(dialog.Content);
            }
            foreach (var toast in Thread.Toasts.Skip(_toasts)) Line(toast);
            _layer = -1;
            foreach (var (id, n) in Thread.Notifications.Active.ToList())
            {
                Line("Notification " + id + ": " + n.Title + ": " + (n.BigText ?? n.Text) + string.Concat(n.Actions.Select(a => " [" + a.Title + "]")));
                Add(null, null, n.BigText ?? n.Text, () => Thread.Notifications.Open(id));
                foreach (var a in n.Actions) Add(null, null, a.Title, a.Intent.Send);
            }
            foreach (var source in Thread.Played.Skip(_played)) Line("Playing: " + source);
            return _sb.ToString();
        }

        void Line(string s) => _sb.Append(s.Replace('\n', ' ')).Append('\n');
        static string Quote(string s) => string.IsNullOrEmpty(s) ? "" : " \"" + s + "\"";
        void Add(View view, string name, string text, Action act = null, string hint = null) =>
            _nodes.Add(new Node { View = view, Name = name, Text = text, Hint = hint, Layer = _layer, Act = act });

        string Name(int id)
        {
            try { return id == -1 ? null : Thread.Resources.GetResourceEntryName(id); }
            catch (Resources.NotFoundException) { return null; }
        }

        void Walk(View v)
        {
            if (v == null || !v.IsShown) return;
            if (v is BottomNavigationView nav)
            {
                var items = ((ViewGroup)nav.GetChildAt(0)).Children.OfType<BottomNavigationItemView>().ToList();
                Line("[tabs] " + string.Join(" | ", items.Select(i => i.ItemData.IsChecked ? "*" + i.ItemData.Title + "*" : i.ItemData.Title)));
                foreach (var i in items) Add(i, Name(i.Id), i.ItemData.Title);
                return;
            }
            if (v is ViewGroup { ChildCount: > 0 } g && !(v is Spinner || v is TimePicker))
            {
                foreach (var child in g.Children.ToList()) Walk(child);
                return;
            }
            var name = Name(v.Id);
            var text = (v as TextView)?.Text;
            string label = null, value = text;
            switch (v)
            {
                case CompoundButton c: label = text; value = c.Checked ? "on" : "off"; break;
                case EditText e: label = e.Hint; break;
                case Spinner s:
                    value = string.Join(" | ", Enumerable.Range(0, s.Adapter?.Count ?? 0).Select(i => i == s.SelectedItemPosition ? "*" + s.Adapter.GetItem(i) + "*" : s.Adapter.GetItem(i).ToString()));
                    break;
                case TimePicker t: value = t.Hour.ToString("00") + ":" + t.Minute.ToString("00"); break;
            }
            if (name == null && string.IsNullOrEmpty(text) && !(v is TimePicker)) return;
            Line(v.GetType().Name + (name == null ? "" : " " + name) + Quote(label) + (string.IsNullOrEmpty(value) ? "" : ": " + value) + (v.Enabled ? "" : " (disabled)"));
            Add(v, name ?? (v is TimePicker ? "TimePicker" : null), text, null, (v as EditText)?.Hint);
        }

        // ---- the finger ----

        /// <summary>Exact text, else id, else text containing it (any case); dialogs and windows first.</summary>
        Node Find(string what, Func<Node, bool> ok)
        {
            var list = _nodes.Where(ok).OrderByDescending(n => n.Layer).ToList();
            return list.FirstOrDefault(n => n.Text == what) ?? list.FirstOrDefault(n => n.Name == what)
                ?? list.FirstOrDefault(n => n.Text?.Contains(what, StringComparison.OrdinalIgnoreCase) == true);
        }

        /// <summary>Splits "id or hint, then a text" at the longest id or hint that fits.</summary>
        (Node, string) Target(string args, Func<View, bool> kind)
        {
            var words = args.Split(' ');
            for (int k = words.Length; k > 0; k--)
            {
                var key = string.Join(" ", words.Take(k));
                var n = _nodes.Where(x => x.View != null && kind(x.View)).OrderByDescending(x => x.Layer)
                    .FirstOrDefault(x => string.Equals(x.Name, key, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Hint, key, StringComparison.OrdinalIgnoreCase));
                if (n != null) return (n, string.Join(" ", words.Skip(k)));
            }
            return (null, null);
        }

        public override string Tap(string what)
        {
            Begin();
            if (what == "") return "tap what?";
            Screen();
            var n = Find(what, _ => true);
            if (n == null) return "not found: " + what;
            if (n.Act != null) { n.Act(); return null; }
            if (!n.View.Enabled) return what + " is disabled";
            long now = Environment.TickCount64;
            if (n.View.DispatchTouchEvent(MotionEvent.Obtain(now, now, MotionEventActions.Down, 0, 0, 0)))
            {
                foreach (var (action, t) in new[] { (MotionEventActions.Up, 50), (MotionEventActions.Down, 100), (MotionEventActions.Up, 150) })
                    n.View.DispatchTouchEvent(MotionEvent.Obtain(now, now + t, action, 0, 0, 0));
                return null;
            }
            for (var v = n.View; v != null; v = v.Parent) if (v.PerformClick()) return null;
            return "nothing to tap at " + what;
        }

        public override string Type(string args)
        {
            Begin();
            Screen();
            var (n, text) = Target(args, v => v is EditText);
            if (n == null) return "no text field named " + args;
            var field = (EditText)n.View;
            field.Text = text;
            field.OnEditorAction(ImeAction.Done);
            return null;
        }

        public override string Pick(string args)
        {
            Begin();
            Screen();
            var (n, item) = Target(args, v => v is Spinner || v is TimePicker);
            if (n == null) return "no spinner or time picker named " + args;
            if (n.View is TimePicker picker)
            {
                if (!TimeSpan.TryParse(item, out var time)) return "not a time: " + item;
                picker.Hour = time.Hours;
                picker.Minute = time.Minutes;
                return null;
            }
            var spinner = (Spinner)n.View;
            var items = Enumerable.Range(0, spinner.Adapter?.Count ?? 0).Select(i => spinner.Adapter.GetItem(i).ToString()).ToList();
            int index = items.IndexOf(item);
            if (index < 0) index = items.FindIndex(s => s.StartsWith(item, StringComparison.OrdinalIgnoreCase));
            if (index < 0) return "no item " + item + " in " + string.Join(" | ", items);
            spinner.SetSelection(index);
            return null;
        }

        public override string Back()
        {
            Begin();
            if (Thread.Top == null && Thread.Dialogs.Count == 0) return "back: nothing to go back to";
            Thread.Back();
            return null;
        }

        public override string Answer(string button)
        {
            Begin();
            if (!(Thread.Dialogs.LastOrDefault() is AlertDialog dialog)) return "no dialog is open";
            var b = dialog.Buttons.FirstOrDefault(x => string.Equals(x.Text, button, StringComparison.OrdinalIgnoreCase));
            if (b.Text == null) return "no button " + button;
            dialog.Click(b.Text);
            return null;
        }

        /// <summary>An action, then extras as key=value (a value runs to the next key=).</summary>
        public override string Broadcast(string args)
        {
            Begin();
            var words = args.Split(' ', 2);
            if (words[0] == "") return "broadcast what?";
            var intent = new Intent(words[0]);
            foreach (Match m in Regex.Matches(words.Length > 1 ? words[1] : "", @"(\S+?)=(.*?)(?=\s+\S+=|$)")) intent.PutExtra(m.Groups[1].Value, m.Groups[2].Value);
            Thread.AppContext.SendBroadcast(intent);
            return null;
        }

        public override string Alarm()
        {
            Begin();
            return Thread.Alarms.Fire(DateTimeOffset.Now.ToUnixTimeMilliseconds()) == 0 ? "alarm: none is due" : null;
        }
    }
}
