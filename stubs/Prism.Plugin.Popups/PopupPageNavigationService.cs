// Stand-in for Prism.Plugin.Popups: a PopupPage that navigation reaches goes on the popup stack, going back from
// a popup removes it, and the page under the popups is the one that is navigated back to.
using System.Linq;
using System.Threading.Tasks;
using Prism.Behaviors;
using Prism.Common;
using Prism.Ioc;
using Prism.Logging;
using Prism.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Prism.Plugin.Popups
{
    public class PopupPageNavigationService : PageNavigationService
    {
        readonly IPopupNavigation _popupNavigation;

        public PopupPageNavigationService(IPopupNavigation popupNavigation, IContainerExtension container, IApplicationProvider applicationProvider, IPageBehaviorFactory pageBehaviorFactory, ILoggerFacade logger)
            : base(container, applicationProvider, pageBehaviorFactory, logger)
        {
            _popupNavigation = popupNavigation;
        }

        protected override Task DoPush(Page currentPage, Page page, bool? useModalNavigation, bool animated, bool insertBeforeLast = false, int navigationOffset = 0) =>
            page is PopupPage popup ? _popupNavigation.PushAsync(popup, animated) : base.DoPush(currentPage, page, useModalNavigation, animated, insertBeforeLast, navigationOffset);

        protected override async Task<Page> DoPop(INavigation navigation, bool useModalNavigation, bool animated)
        {
            if (!(Page is PopupPage popup))
                return await base.DoPop(navigation, useModalNavigation, animated);
            await _popupNavigation.RemovePageAsync(popup, animated);
            return popup;
        }

        protected override Page CurrentPage() => _popupNavigation.PopupStack.LastOrDefault() ?? base.CurrentPage();
    }
}
