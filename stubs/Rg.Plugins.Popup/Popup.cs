// Stand-in for Rg.Plugins.Popup: a PopupPage is a ContentPage kept on PopupNavigation's stack, which
// the phone (stubs/Device) draws over the app; pushing and popping run the page's animation hooks.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        protected virtual Task OnAppearingAnimationBegin() => Task.CompletedTask;
        protected virtual Task OnAppearingAnimationEnd() => Task.CompletedTask;
        protected virtual Task OnDisappearingAnimationBegin() => Task.CompletedTask;
        protected virtual Task OnDisappearingAnimationEnd() => Task.CompletedTask;

        /// <summary>False lets the back button close the popup.</summary>
        protected override bool OnBackButtonPressed() => false;

        /// <summary>True when a tap on the background should close the popup.</summary>
        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        /// <summary>A tap outside the popup's content, as the platform sends it.</summary>
        public void SendBackgroundClick()
        {
            if (OnBackgroundClicked())
                PopupNavigation.Instance.RemovePageAsync(this);
        }

        internal async Task Show()
        {
            Parent = Application.Current;
            await OnAppearingAnimationBegin();
            ((IPageController)this).SendAppearing();
            await OnAppearingAnimationEnd();
        }

        internal async Task Hide()
        {
            await OnDisappearingAnimationBegin();
            ((IPageController)this).SendDisappearing();
            await OnDisappearingAnimationEnd();
            Parent = null;
        }
    }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigation : IPopupNavigation
    {
        readonly List<PopupPage> _stack = new List<PopupPage>();

        public static IPopupNavigation Instance { get; } = new PopupNavigation();

        public IReadOnlyList<PopupPage> PopupStack => _stack;

        public static Task PushAsync(PopupPage page, bool animate = true) => Instance.PushAsync(page, animate);

        /// <summary>
        /// The animate flag is ignored in this stub and the animation hooks always run, unlike
        /// Rg.Plugins.Popup, which skips the animation when animate is false.
        /// </summary>
        async Task IPopupNavigation.PushAsync(PopupPage page, bool animate)
        {
            // A page already on the stack is added a second time here, while Rg.Plugins.Popup
            // refuses to push a page that is already shown.
            _stack.Add(page);
            await page.Show();
        }

        Task IPopupNavigation.PopAsync(bool animate)
        {
            if (_stack.Count == 0)
                throw new InvalidOperationException("No popup is open");
            return Instance.RemovePageAsync(_stack[_stack.Count - 1], animate);
        }

        async Task IPopupNavigation.PopAllAsync(bool animate)
        {
            while (_stack.Count > 0)
                await Instance.RemovePageAsync(_stack[_stack.Count - 1], animate);
        }

        async Task IPopupNavigation.RemovePageAsync(PopupPage page, bool animate)
        {
            if (!_stack.Remove(page))
                throw new InvalidOperationException("The page is not in the popup stack");
            await page.Hide();
        }
    }
}
