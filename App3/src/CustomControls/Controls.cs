using Xamarin.Forms;

namespace App3.CustomControls
{
    /// <summary>
    /// A toolbar item that leaves its page's toolbar while IsVisible is false.
    /// </summary>
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BindableToolbarItem), true,
            propertyChanged: (b, o, n) => ((BindableToolbarItem)b).Show());

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }

        Page _page;

        protected override void OnParentSet()
        {
            base.OnParentSet();
            _page = Parent as Page ?? _page;
            Show();
        }

        void Show()
        {
            if (_page == null) return;
            if (!IsVisible) _page.ToolbarItems.Remove(this);
            else if (!_page.ToolbarItems.Contains(this)) _page.ToolbarItems.Add(this);
        }
    }

    /// <summary>
    /// The platform's "add to wallet" button.
    /// </summary>
    public class AddPassButton : Button
    {
    }
}
