// Stand-in for the phone: a Xamarin.Forms app drawn as text, and a finger for it.
//
// Screen format, one item a line; only visible elements, in tree order (a name is the x:Name field or name-scope
// name, else StyleId or AutomationId; "[ name]" is left out when there is none):
//   == [modal: ]NavigationPage > LoginPage "Title"[ [busy]] ==     the page chain from the top modal or MainPage
//   [tabs] *Current* | Other                                        for each TabbedPage / CarouselPage in the chain
//   Menu: ☰                                                         for each FlyoutPage in the chain (tap ☰ opens or
//                                                                   closes its flyout menu)
//   Label[ name]: text                                              (empty labels are left out)
//   Button[ name]: text[ (disabled)]          ImageButton[ name]: image file[ (disabled)]
//   Entry|Editor|SearchBar[ name][ "placeholder"]: text             (a password shows as ***)
//   Picker[ name][ "title"]: selected item    DatePicker[ name]: yyyy-MM-dd    TimePicker[ name]: HH:mm
//   Switch|CheckBox[ name]: on|off            RadioButton[ name][ "content"]: on|off
//   Slider|Stepper|ProgressBar[ name]: value  Image[ name]: file or uri    ActivityIndicator[ name]: running
//   WebView[ name]: url                       then, for an HTML page, its texts and "Link: text" lines (tap follows one)
//   List[ name] (count):                      ListView, CollectionView, CarouselView, TableView; then its rows:
//     [group header]                          (grouped lists; table sections)
//     - text | text | ...                     one row: the texts of its template's elements ("*" marks the
//                                             CarouselView's current item); "(empty) ..." for an EmptyView
//   Toolbar: A | B                            the toolbar items of the pages in the chain (an icon-only item: its icon)
//   == popup Type "Title" == [background]     then its elements, for each Phone.Overlays page (tap background
//                                             taps outside its content)
//   Alert "Title": message [Accept] [Cancel] | Action sheet "Title": [a] [b] [Destroy] [Cancel]
//   | Prompt "Title": message "placeholder" [OK] [Cancel]            open dialogs, oldest first
// Line breaks inside texts show as spaces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceStub
{
    public class FormsDriver : Driver
    {
        static readonly Assembly Forms = typeof(Element).Assembly;
        static readonly FieldInfo ScopeNames = typeof(NameScope).GetField("_names", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly Dictionary<Type, FieldInfo[]> ElementFields = new Dictionary<Type, FieldInfo[]>();
        /// <summary>Rendered rows per list, by item, so a tap reaches the same cell that was printed.</summary>
        static readonly ConditionalWeakTable<object, Dictionary<object, Element>> Cells = new ConditionalWeakTable<object, Dictionary<object, Element>>();

        readonly Func<Application> _create;
        readonly List<Page> _appeared = new List<Page>();
        public Application App { get; private set; }
        /// <summary>Open AlertArguments, ActionSheetArguments and PromptArguments, oldest first.</summary>
        public readonly List<object> Dialogs = new List<object>();

        class Node { public Element El; public string Name, Text, Hint; public int Layer; public Action Act; }
        List<Node> _nodes = new List<Node>();
        StringBuilder _sb;
        List<string> _row;
        int _layer;
        bool _sideways;
        Dictionary<object, string> _names;
        readonly Dictionary<object, (object Owner, int Group, int Index, object Item)> _rows = new Dictionary<object, (object, int, int, object)>(ReferenceEqualityComparer.Instance);

        public FormsDriver(Func<Application> create) => _create = create;

        public override void Launch()
        {
            App = _create();
            // as a platform does, a new main page shows without the modal pages of the old one
            App.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    while (App.NavigationProxy.ModalStack.Count > 0) App.NavigationProxy.PopModalAsync(false);
            };
            App.SendStart();
        }

        // ---- pages ----

        static IReadOnlyList<Page> Overlays() => Phone.Overlays?.Invoke() ?? Array.Empty<Page>();
        Page Root => App == null ? null : App.NavigationProxy.ModalStack.LastOrDefault() ?? App.MainPage;
        public Page CurrentPage => Chain(Root, new List<Page>(), false).LastOrDefault();

        /// <summary>The page and the pages shown inside it; for Appearing a FlyoutPage counts both flyout and detail.</summary>
        static List<Page> Chain(Page p, List<Page> list, bool appearing)
        {
            if (p == null) return list;
            list.Add(p);
            if (p is FlyoutPage f)
            {
                if (appearing) { Chain(f.Flyout, list, true); return Chain(f.Detail, list, true); }
                return Chain(f.IsPresented ? f.Flyout : f.Detail, list, false);
            }
            return Chain(p switch { NavigationPage n => n.CurrentPage, TabbedPage t => t.CurrentPage, CarouselPage c => c.CurrentPage, _ => null }, list, appearing);
        }

        static IEnumerable<Page> WithChildren(Page p) => p == null ? Enumerable.Empty<Page>()
            : new[] { p }.Concat(((IElementController)p).LogicalChildren.OfType<Page>().ToList().SelectMany(WithChildren));

        /// <summary>What a platform does as pages come and go: enable them (so their dialogs are sent) and send
        /// Appearing / Disappearing as the shown pages change.</summary>
        public override bool Idle()
        {
            if (App == null) return false;
            foreach (var p in new[] { App.MainPage }.Concat(App.NavigationProxy.ModalStack).Concat(Overlays()).SelectMany(WithChildren).ToList())
                p.IsPlatformEnabled = true;
            var now = Chain(Root, new List<Page>(), true);
            bool did = false;
            foreach (var p in Enumerable.Reverse(_appeared).Where(p => !now.Contains(p)).ToList()) { _appeared.Remove(p); did = true; p.SendDisappearing(); }
            foreach (var p in now.Where(p => !_appeared.Contains(p)).ToList()) { _appeared.Add(p); did = true; p.SendAppearing(); }
            return did;
        }

        // ---- the screen ----

        public override string Screen()
        {
            _sb = new StringBuilder();
            _nodes = new List<Node>();
            _names = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
            _rows.Clear();
            _layer = 0;
            var chain = Chain(Root, new List<Page>(), false);
            Line("== " + (App?.NavigationProxy.ModalStack.Count > 0 ? "modal: " : "")
                + (chain.Count == 0 ? "(no page)" : string.Join(" > ", chain.Select(Title)))
                + (chain.Any(p => p.IsBusy) ? " [busy]" : "") + " ==");
            foreach (var p in chain)
            {
                Names(p);
                if (p is TabbedPage t) Tabs(t.Children, t.CurrentPage, k => t.CurrentPage = k);
                if (p is CarouselPage c) Tabs(c.Children, c.CurrentPage, k => c.CurrentPage = (ContentPage)k);
                if (p is FlyoutPage f) { Line("Menu: ☰"); Add(f, "☰", () => f.IsPresented = !f.IsPresented); }
            }
            if (chain.Count > 0) Walk(chain[chain.Count - 1]);
            var tools = chain.SelectMany(p => p.ToolbarItems).ToList();
            // an item without text shows its icon, as an ImageButton does
            string Tool(ToolbarItem t) => string.IsNullOrEmpty(t.Text) ? Source(t.IconImageSource) : t.Text;
            if (tools.Count > 0) Line("Toolbar: " + string.Join(" | ", tools.Select(Tool)));
            foreach (var t in tools) Add(t, Tool(t), () => ((IMenuItemController)t).Activate());
            foreach (var o in Overlays())
            {
                _layer++;
                Line("== popup " + Title(o) + " == [background]");
                Add(o, "background", () => Phone.TapOverlayBackground?.Invoke(o));
                Walk(o);
            }
            _layer = 1000;
            foreach (var d in Dialogs)
            {
                var (head, buttons) = d switch
                {
                    AlertArguments a => ($"Alert{Quote(a.Title)}: {a.Message}", new[] { a.Accept, a.Cancel }),
                    ActionSheetArguments s => ($"Action sheet{Quote(s.Title)}:", s.Buttons.Append(s.Destruction).Append(s.Cancel).ToArray()),
                    PromptArguments p => ($"Prompt{Quote(p.Title)}: {p.Message}{Quote(p.Placeholder)}", new[] { p.Accept, p.Cancel }),
                    _ => ("", new string[0]),
                };
                buttons = buttons.Where(b => b != null).ToArray();
                Line(head + string.Concat(buttons.Select(b => " [" + b + "]")));
                foreach (var b in buttons) Add(null, b, () => Answer(d, b, true));
            }
            return _sb.ToString();
        }

        static string Title(Page p) => p.GetType().Name + Quote(p.Title);
        static string Quote(string s) => string.IsNullOrEmpty(s) ? "" : " \"" + s + "\"";
        void Line(string s) => _sb.Append(Clean(s)).Append('\n');
        static string Clean(string s) => (s ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');

        static string Kind(object o)
        {
            var t = o.GetType();
            while (t.Assembly != Forms) t = t.BaseType;
            return t.Name;
        }

        Node Add(Element el, string text, Action act = null, string hint = null)
        {
            var n = new Node { El = el, Name = el == null ? null : Name(el), Text = Clean(text), Hint = hint, Layer = _layer, Act = act };
            _nodes.Add(n);
            return n;
        }

        /// <summary>One element: a line of its own, or its text as part of the row being rendered.</summary>
        void Item(Element el, string text, string hint = null, string shown = null)
        {
            shown = Clean(shown ?? text);
            // values (typed text, a picked item, on/off) are not something to tap on: those match by hint
            var n = Add(el, el is Label || el is Button || el is ImageButton || el is TextCell ? shown : hint, null, hint);
            if (_row != null) { if (shown != "" || hint != null) _row.Add(string.IsNullOrEmpty(hint) ? shown : hint + ": " + shown); }
            else Line(Kind(el) + (n.Name == null ? "" : " " + n.Name) + Quote(hint) + ": " + shown);
        }

        void Tabs(IEnumerable<Page> children, Page current, Action<Page> select)
        {
            var list = children.ToList();
            Line("[tabs] " + string.Join(" | ", list.Select(k => k == current ? "*" + k.Title + "*" : k.Title)));
            foreach (var k in list) Add(k, k.Title, () => select(k));
        }

        /// <summary>x:Name names: Element fields of app classes (generated or hand-written InitializeComponent) and name scopes.</summary>
        void Names(Element e)
        {
            var type = e.GetType();
            if (type.Assembly != Forms)
            {
                if (!ElementFields.TryGetValue(type, out var fields))
                {
                    var list = new List<FieldInfo>();
                    for (var t = type; t.Assembly != Forms; t = t.BaseType)
                        list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(f => typeof(Element).IsAssignableFrom(f.FieldType)));
                    ElementFields[type] = fields = list.ToArray();
                }
                foreach (var f in fields)
                    if (f.GetValue(e) is Element v && v != e)
                        _names.TryAdd(v, f.Name.StartsWith("<") ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name);
            }
            if (NameScope.GetNameScope(e) is NameScope scope && ScopeNames?.GetValue(scope) is Dictionary<string, object> names)
                foreach (var kv in names) if (kv.Value != null) _names.TryAdd(kv.Value, kv.Key);
        }

        string Name(Element e) => _names.TryGetValue(e, out var n) ? n : !string.IsNullOrEmpty(e.StyleId) ? e.StyleId : string.IsNullOrEmpty(e.AutomationId) ? null : e.AutomationId;

        static string OnOff(bool on) => on ? "on" : "off";
        static string Disabled(VisualElement v) => v.IsEnabled ? "" : " (disabled)";
        static string Source(ImageSource s) => s switch
        {
            FileImageSource f => f.File,
            UriImageSource u => u.Uri?.ToString(),
            FontImageSource f => f.Glyph,
            null => null,
            _ => s.GetType().Name,
        };

        void Walk(Element e)
        {
            if (e == null || e is VisualElement { IsVisible: false }) return;
            Names(e);
            switch (e)
            {
                case Label l:
                    var text = l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text;
                    if (!string.IsNullOrEmpty(text)) Item(l, text);
                    return;
                case Button b: Item(b, (string.IsNullOrEmpty(b.Text) ? Source(b.ImageSource) : b.Text) + Disabled(b)); return;
                case ImageButton b: Item(b, Source(b.Source) + Disabled(b)); return;
                case InputView i: Item(i, i.Text ?? "", i.Placeholder, i is Entry { IsPassword: true } && !string.IsNullOrEmpty(i.Text) ? "***" : null); return;
                case Picker p: Item(p, p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "", p.Title); return;
                case DatePicker d: Item(d, d.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)); return;
                case TimePicker t: Item(t, t.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture)); return;
                case Switch s: Item(s, OnOff(s.IsToggled)); return;
                case CheckBox c: Item(c, OnOff(c.IsChecked)); return;
                case RadioButton r: Item(r, OnOff(r.IsChecked), r.Content?.ToString()); return;
                case Slider s: Item(s, s.Value.ToString(CultureInfo.InvariantCulture)); return;
                case Stepper s: Item(s, s.Value.ToString(CultureInfo.InvariantCulture)); return;
                case ProgressBar p: Item(p, p.Progress.ToString(CultureInfo.InvariantCulture)); return;
                case Image i: if (i.Source != null) Item(i, Source(i.Source)); return;
                case ActivityIndicator a: if (a.IsRunning) Item(a, "running"); return;
                case WebView w:
                    Item(w, w.Source is UrlWebViewSource u ? u.Url : w.Source is HtmlWebViewSource h ? h.BaseUrl ?? "html" : "");
                    if (w.Source is HtmlWebViewSource page) Html(w, page);
                    return;
                case ListView lv: ListRows(lv); return;
                case ItemsView iv: ItemRows(iv); return;
                case TableView tv: TableRows(tv); return;
                case ViewCell vc: Walk(vc.View); return;
                case TextCell tc: Item(tc, tc.Text ?? ""); if (!string.IsNullOrEmpty(tc.Detail)) Item(tc, tc.Detail); return;
                case SwitchCell sc: Item(sc, OnOff(sc.On), sc.Text); return;
                case EntryCell ec: Item(ec, ec.Text ?? "", string.IsNullOrEmpty(ec.Label) ? ec.Placeholder : ec.Label); return;
            }
            foreach (var child in ((IElementController)e).LogicalChildren.ToList()) Walk(child);
        }

        /// <summary>An HTML page's texts, a line each, and its links as "Link: text"; a tap on one does what a web view
        /// does: it sends Navigating and, unless that is cancelled, loads the link.</summary>
        void Html(WebView w, HtmlWebViewSource page)
        {
            foreach (Match m in Regex.Matches(page.Html ?? "", @"<a [^>]*href=""([^""]*)""[^>]*>([^<]*)</a>|>([^<]*[^<\s][^<]*)(?=<)"))
            {
                var text = WebUtility.HtmlDecode(m.Groups[m.Groups[1].Success ? 2 : 3].Value.Trim());
                if (!m.Groups[1].Success) { Line("  " + text); continue; }
                var url = WebUtility.HtmlDecode(m.Groups[1].Value);
                Line("  Link: " + text);
                Add(w, text, () =>
                {
                    var e = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, page, url);
                    w.SendNavigating(e);
                    if (!e.Cancel) w.Source = url;
                });
            }
        }

        void ListHead(Element list, int count)
        {
            if (_row == null) Line("List" + (Name(list) is string n ? " " + n : "") + " (" + count + "):");
            Add(list, "");
        }

        /// <summary>One row: rendered once per item (cached), printed as its texts joined with " | ".</summary>
        void Row(object owner, int group, int index, object item, Func<Element> make, string mark = "-", bool tappable = true)
        {
            var cache = Cells.GetValue(owner, _ => new Dictionary<object, Element>());
            var key = item ?? owner;
            // A cell that no longer shows its item (its list took new items) is made again.
            if (!cache.TryGetValue(key, out var cell) || (item != null && !Equals(cell.BindingContext, item))) cache[key] = cell = make();
            if (tappable) _rows[cell] = (owner, group, index, item);
            var outer = _row;
            _row = new List<string>();
            Walk(cell);
            var text = string.Join(" | ", _row);
            _row = outer;
            if (outer != null) outer.Add(text);
            else Line(tappable ? "  " + mark + " " + text : "  [" + text + "]");
            if (tappable) Add(cell, text);
        }

        void ListRows(ListView lv)
        {
            var all = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            var groups = Enumerable.Range(0, lv.IsGroupingEnabled ? all.Count : 1).Select(g => all.GetGroup(g)).ToList();
            ListHead(lv, groups.Sum(g => g.ListProxy.Count));
            Walk(lv.HeaderElement);
            for (int g = 0; g < groups.Count; g++)
            {
                var group = groups[g];
                if (lv.IsGroupingEnabled && group.HeaderContent is Cell header) Row(group, g, -1, group, () => header, tappable: false);
                for (int i = 0; i < group.ListProxy.Count; i++)
                {
                    int index = i;
                    Row(lv, g, i, group.ListProxy[i], () => group[index]);
                }
            }
            Walk(lv.FooterElement);
        }

        void ItemRows(ItemsView iv)
        {
            var source = iv.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            bool grouped = iv is GroupableItemsView { IsGrouped: true };
            var groups = grouped ? source : new List<object> { source };
            ListHead(iv, groups.Sum(g => ((IEnumerable)g).Cast<object>().Count()));
            if (iv is StructuredItemsView { Header: View header }) Walk(header);
            if (source.Count == 0 && iv.EmptyView != null)
            {
                if (iv.EmptyView is View empty) Walk(empty); else if (_row == null) Line("  (empty) " + iv.EmptyView);
            }
            for (int g = 0; g < groups.Count; g++)
            {
                if (grouped) Row(iv, g, -1, groups[g], () => Make(iv, (iv as GroupableItemsView).GroupHeaderTemplate, groups[g]), tappable: false);
                var items = ((IEnumerable)groups[g]).Cast<object>().ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i];
                    Row(iv, g, i, item, () => Make(iv, iv.ItemTemplate, item), iv is Xamarin.Forms.CarouselView cv && cv.Position == i ? "*" : "-");
                }
            }
            if (iv is StructuredItemsView { Footer: View footer }) Walk(footer);
        }

        /// <summary>What a renderer does for an item: its template's content bound to it, as a logical child.</summary>
        static View Make(ItemsView owner, DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, owner);
            var content = template?.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            owner.AddLogicalChild(view);
            return view;
        }

        void TableRows(TableView tv)
        {
            ListHead(tv, tv.Root.Sum(s => s.Count));
            int g = 0;
            foreach (var section in tv.Root)
            {
                if (!string.IsNullOrEmpty(section.Title) && _row == null) Line("  [" + section.Title + "]");
                int i = 0;
                foreach (var cell in section) Row(tv, g, i++, cell, () => cell);
                g++;
            }
        }

        // ---- the finger ----

        /// <summary>Exact text, else name, else text containing it (any case); dialogs and overlays first.</summary>
        Node Find(string what, Func<Node, bool> ok)
        {
            var list = _nodes.Where(ok).OrderByDescending(n => n.Layer).ToList();
            return list.FirstOrDefault(n => n.Text == what) ?? list.FirstOrDefault(n => n.Name == what)
                ?? list.FirstOrDefault(n => n.Text?.Contains(what, StringComparison.OrdinalIgnoreCase) == true);
        }

        /// <summary>Splits "words of a name or hint, then a text" at the longest name or hint that fits.</summary>
        (Node, string) Target(string args, Func<Element, bool> kind)
        {
            var words = args.Split(' ');
            var cuts = Enumerable.Range(1, words.Length - 1).Reverse().Append(words.Length).ToList();
            foreach (var ignoreCase in new[] { false, true })
                foreach (var k in cuts)
                {
                    var key = string.Join(" ", words.Take(k));
                    var cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
                    var n = _nodes.Where(x => x.El != null && kind(x.El)).OrderByDescending(x => x.Layer)
                        .FirstOrDefault(x => string.Equals(x.Name, key, cmp) || string.Equals(x.Hint, key, cmp));
                    if (n != null) return (n, string.Join(" ", words.Skip(k)));
                }
            return (null, null);
        }

        static IEnumerable<TapGestureRecognizer> Taps(object o) =>
            (o as IGestureRecognizers)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? Enumerable.Empty<TapGestureRecognizer>();

        public override string Tap(string what)
        {
            if (what == "") return "tap what?";
            Screen();
            var n = Find(what, _ => true);
            if (n == null) return "not found: " + what;
            if (n.Act != null) { n.Act(); return null; }
            var el = n.El;
            if (el is Label { FormattedText: FormattedString text } label)
            {
                var spans = text.Spans.Where(s => Taps(s).Any()).ToList();
                var span = spans.FirstOrDefault(s => s.Text == what) ?? spans.FirstOrDefault(s => s.Text?.Contains(what, StringComparison.OrdinalIgnoreCase) == true) ?? spans.FirstOrDefault();
                if (span != null) { foreach (var g in Taps(span)) g.SendTapped(label); return null; }
            }
            for (var e = el; e != null && !(e is Page); e = e.Parent)
                if (e is VisualElement { IsEnabled: false }) return what + " is disabled";
            switch (el)
            {
                case Switch s: s.IsToggled = !s.IsToggled; return null;
                case CheckBox c: c.IsChecked = !c.IsChecked; return null;
                case RadioButton r: r.IsChecked = true; return null;
                case SwitchCell sc: sc.On = !sc.On; return null;
                case SearchBar sb: ((ISearchBarController)sb).OnSearchButtonPressed(); return null;
            }
            for (var e = el; e != null && !(e is Page); e = e.Parent)
            {
                if (e is Button || e is ImageButton) { ((IButtonController)e).SendClicked(); return null; }
                var taps = Taps(e).ToList();
                if (taps.Count > 0) { foreach (var g in taps) g.SendTapped((View)e); return null; }
                if (_rows.TryGetValue(e, out var row)) { RowTapped(e, row); return null; }
            }
            return "nothing to tap at " + what;
        }

        static void RowTapped(Element cell, (object Owner, int Group, int Index, object Item) row)
        {
            switch (row.Owner)
            {
                case ListView lv: lv.NotifyRowTapped(row.Group, row.Index, (Cell)cell); break;
                case TableView tv: ((ITableViewController)tv).Model.RowSelected(row.Group, row.Index); break;
                case SelectableItemsView cv when cv.SelectionMode == SelectionMode.Single: cv.SelectedItem = row.Item; break;
                case SelectableItemsView cv when cv.SelectionMode == SelectionMode.Multiple:
                    var selected = cv.SelectedItems.ToList();
                    if (!selected.Remove(row.Item)) selected.Add(row.Item);
                    cv.UpdateSelectedItems(selected);
                    break;
            }
        }

        public override string Type(string args)
        {
            Screen();
            var (n, text) = Target(args, e => e is InputView || e is EntryCell);
            if (n == null) return "no entry named " + args;
            switch (n.El)
            {
                case InputView input:
                    if (!input.IsEnabled || input.IsReadOnly) return (n.Name ?? n.Hint) + " is read-only";
                    if (input.MaxLength >= 0 && text.Length > input.MaxLength) text = text.Substring(0, input.MaxLength);
                    input.SetValue(VisualElement.IsFocusedPropertyKey, true);
                    input.Text = text;
                    input.SetValue(VisualElement.IsFocusedPropertyKey, false);
                    break;
                case EntryCell cell: cell.Text = text; break;
            }
            return null;
        }

        public override string Pick(string args)
        {
            Screen();
            var (n, item) = Target(args, e => e is Picker || e is DatePicker || e is TimePicker);
            if (n == null) return "no picker named " + args;
            switch (n.El)
            {
                case Picker p:
                    var items = p.Items.ToList();
                    int i = items.IndexOf(item);
                    if (i < 0) i = items.FindIndex(s => string.Equals(s, item, StringComparison.OrdinalIgnoreCase));
                    if (i < 0) i = items.FindIndex(s => s?.Contains(item, StringComparison.OrdinalIgnoreCase) == true);
                    if (i < 0) return "no item " + item + " in " + string.Join(" | ", items);
                    p.SelectedIndex = i;
                    break;
                case DatePicker d when DateTime.TryParse(item, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date): d.Date = date; break;
                case TimePicker t when TimeSpan.TryParse(item, CultureInfo.InvariantCulture, out var time): t.Time = time; break;
                default: return "not a date or time: " + item;
            }
            return null;
        }

        public override string Back()
        {
            if (Dialogs.Count > 0)
            {
                var d = Dialogs[0];
                Dialogs.RemoveAt(0);
                switch (d)
                {
                    case AlertArguments a: a.SetResult(false); break;
                    case ActionSheetArguments s: s.SetResult(null); break;
                    case PromptArguments p: p.SetResult(null); break;
                }
                return null;
            }
            var overlays = Overlays();
            if (overlays.Count > 0)
            {
                var top = overlays[overlays.Count - 1];
                if (!top.SendBackButtonPressed()) Phone.CloseOverlay?.Invoke(top);
                return null;
            }
            var modals = App.NavigationProxy.ModalStack;
            if (modals.Count > 0)
            {
                if (!modals[modals.Count - 1].SendBackButtonPressed()) App.NavigationProxy.PopModalAsync();
                return null;
            }
            return App.MainPage?.SendBackButtonPressed() == true ? null : "back: nothing to go back to (the app would close)";
        }

        /// <summary>Turns the phone sideways, and upright again at the next rotate: the main page and the modal pages are
        /// laid out at the new size, as a phone's window is when it turns.</summary>
        public override string Rotate()
        {
            _sideways = !_sideways;
            var size = _sideways ? new Rectangle(0, 0, 800, 400) : new Rectangle(0, 0, 400, 800);
            foreach (var p in new[] { App.MainPage }.Concat(App.NavigationProxy.ModalStack).ToList()) p.Layout(size);
            return null;
        }

        public override string Answer(string button) =>
            Dialogs.Count == 0 ? "no dialog is open" : Answer(Dialogs[0], button, false);

        /// <summary>Alert: accept true, cancel false. Action sheet: the button. Prompt: cancel null, else the text
        /// (tapping accept gives the initial value).</summary>
        string Answer(object dialog, string button, bool tapped)
        {
            bool Is(string b) => b != null && string.Equals(b, button, StringComparison.OrdinalIgnoreCase);
            switch (dialog)
            {
                case AlertArguments a when Is(a.Accept) || Is(a.Cancel): a.SetResult(Is(a.Accept)); break;
                case ActionSheetArguments s when s.Buttons.Append(s.Cancel).Append(s.Destruction).FirstOrDefault(Is) is string b: s.SetResult(b); break;
                case PromptArguments p: p.SetResult(Is(p.Cancel) ? null : tapped ? p.InitialValue : button); break;
                default: return "no button " + button;
            }
            Dialogs.Remove(dialog);
            return null;
        }
    }
}
