/*
 * Extends the Prism popup navigation service so that every page push and pop is sent to the
 * auditor. Each call is logged first and then passed unchanged to the base implementation.
 */
using System.Threading.Tasks;
using App3.Interfaces;
using Prism.Behaviors;
using Prism.Common;
using Prism.Ioc;
using Prism.Logging;
using Prism.Plugin.Popups;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using INavigation = Xamarin.Forms.INavigation;

namespace App3.Services
{
    public class NavigationAuditor : PopupPageNavigationService
    {
        private readonly IAuditor _auditor;

        public NavigationAuditor(IPopupNavigation popupNavigation, IContainerExtension container, IApplicationProvider applicationProvider, IPageBehaviorFactory pageBehaviorFactor, ILoggerFacade logger, IAuditor auditor) : base(popupNavigation, container, applicationProvider, pageBehaviorFactor, logger)
        {
            _auditor = auditor;
        }

        protected override Task DoPush(Page currentPage, Page page, bool? useModalNavigation, bool animated, bool insertBeforeLast = false, int navigationOffset = 0)
        {
            // Logging happens before the base push runs, so the entry is recorded even if the push
            // later fails.
            _auditor.LogNavigationPush(page);
            return base.DoPush(currentPage, page, useModalNavigation, animated, insertBeforeLast, navigationOffset);
        }

        protected override Task<Page> DoPop(INavigation navigation, bool useModalNavigation, bool animated)
        {
            // No page is passed to the auditor here, because the popped page is known only after
            // the base call returns.
            _auditor.LogNavigationPop();
            return base.DoPop(navigation, useModalNavigation, animated);
        }
    }
}
