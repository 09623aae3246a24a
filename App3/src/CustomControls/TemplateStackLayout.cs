/*
 * Rebuilds its children from scratch on each change. Setting ItemsSource or ItemTemplate, or any
 * change event from the source collection, calls Fill, which clears the stack and adds the header,
 * items and separators again.
 */
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace App3.CustomControls
{
    /// <summary>
    /// A stack of views made from ItemTemplate for each item of ItemsSource (a ViewCell template gives its view),
    /// with SeparatorTemplate between them and Header first; it follows a collection that reports changes.
    /// </summary>
    [ContentProperty(nameof(Header))]
    public class TemplateStackLayout : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TemplateStackLayout),
            propertyChanged: (b, o, n) => ((TemplateStackLayout)b).SourceChanged(o as INotifyCollectionChanged, n as INotifyCollectionChanged));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(TemplateStackLayout),
            propertyChanged: (b, o, n) => ((TemplateStackLayout)b).Fill());
        public static readonly BindableProperty ItemsCountProperty = BindableProperty.Create(nameof(ItemsCount), typeof(int), typeof(TemplateStackLayout), 0);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        /// <summary>
        /// These two are plain properties, so changing them has no effect until something else
        /// triggers Fill.
        /// </summary>
        public DataTemplate SeparatorTemplate { get; set; }
        public View Header { get; set; }
        public int ItemsCount { get => (int)GetValue(ItemsCountProperty); private set => SetValue(ItemsCountProperty, value); }

        /// <summary>
        /// Moves the change handler from the old collection to the new one, so a replaced source no
        /// longer rebuilds this layout. A source that does not report changes is shown only once.
        /// </summary>
        void SourceChanged(INotifyCollectionChanged oldSource, INotifyCollectionChanged newSource)
        {
            if (oldSource != null) oldSource.CollectionChanged -= CollectionChanged;
            if (newSource != null) newSource.CollectionChanged += CollectionChanged;
            Fill();
        }

        /// <summary>
        /// Change events may arrive off the UI thread, so the rebuild is posted to the main thread;
        /// each change causes a full rebuild.
        /// </summary>
        void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Device.BeginInvokeOnMainThread(Fill);

        void Fill()
        {
            Children.Clear();
            if (Header != null) Children.Add(Header);
            int count = 0;
            foreach (var item in ItemsSource ?? new object[0])
            {
                // A separator goes before every item except the first. With three items, count
                // goes 0→1 with no separator, then 1→2 and 2→3 with separators, giving item,
                // separator, item, separator, item.
                if (count++ > 0 && SeparatorTemplate != null) Children.Add(Make(SeparatorTemplate, null));
                if (ItemTemplate != null) Children.Add(Make(ItemTemplate, item));
            }
            // This counts source items even when ItemTemplate is null and no item views were
            // added.
            ItemsCount = count;
        }

        /// <summary>
        /// A selector picks the concrete template for each item. A ViewCell is parented to this
        /// layout and unwrapped to its View. The cast throws if the template yields neither a View
        /// nor a ViewCell.
        /// </summary>
        View Make(DataTemplate template, object item)
        {
            if (template is DataTemplateSelector selector) template = selector.SelectTemplate(item, this);
            var content = template.CreateContent();
            if (content is ViewCell cell)
            {
                cell.Parent = this;
                content = cell.View;
            }
            var view = (View)content;
            // Separators are made with a null item, so they keep the binding context they inherit.
            if (item != null) view.BindingContext = item;
            return view;
        }
    }
}
