/*
 * Backs a popup that lists other savings offers under a title. The constructor reads coupons from
 * the session and converts each one to a SavingsItem. Initialize then picks the list from the
 * "type" parameter and sets the title. WebsiteCommand logs an analytics event and opens the string
 * passed as its parameter in the browser; CloseCommand navigates back.
 */
using App3.DataAccess.LocalDB;
using App3.DataAccess.ServiceModels;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.ViewModels
{
    using String = System.String;

    public class OtherSavingsListViewModel : BindableBase, INavigationAware, IInitialize
    {
        readonly INavigationService _navigationService;
        readonly ILocalizedResource _localizedResource;
        readonly IAuditor _auditor;

        /// <summary>
        /// Stays null when the session holds no coupons, and List then becomes null for type
        /// "coupons".
        /// </summary>
        private List<SavingsItem> _coupons;

        private List<SavingsItem> _list;
        public List<SavingsItem> List
        {
            get
            {
                return _list;
            }
            set
            {
                SetProperty(ref _list, value);
            }
        }

        private string _title;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                SetProperty(ref _title, value);
            }
        }

        public Command CloseCommand { get; set; }
        public Command WebsiteCommand { get; set; }

        public OtherSavingsListViewModel(INavigationService navigationService, ISession session, ILocalizedResource localizedResource, IAuditor auditor)
        {
            _navigationService = navigationService;
            _localizedResource = localizedResource;
            _auditor = auditor;

            CloseCommand = new Command(Close);
            WebsiteCommand = new Command(NavigateToWeb);

            var coupons = session.Get<List<CouponBM>>(SessionKeys.MyScript_CurrentCoupons);

            if (coupons != null)
            {
                _coupons = coupons.Select(c => new SavingsItem(c)).ToList();
            }
        }

        private void NavigateToWeb(object obj)
        {
            _auditor.LogEvent(AnalyticsEvents.OpenedCouponLink);
            // The command parameter is cast to string and used as the address; the open call isn't
            // awaited.
            Browser.OpenAsync((String) obj);
        }


        private void Close(object obj)
        {
            _navigationService.GoBackAsync(null, true);
        }



        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            
        }

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                // The type is lower-cased, so "Coupons" and "COUPONS" both match. Any other type
                // leaves List unchanged.
                switch (((String)parameters["type"]).ToLower())
                {
                    case "coupons":
                        List = _coupons;
                        break;
                }

                // Without a "title" parameter, the Strings.Text_OtherSavings value is used. Either
                // way the result goes through the localized resource lookup, so it is treated as a
                // resource name and not shown directly.
                if (!parameters.TryGetValue<String>("title", out string title))
                {
                    title = Strings.Text_OtherSavings;
                }
                Title = _localizedResource.GetString(title);
            }
        }

        /// <summary>
        /// A row in the savings list. The coupon constructor copies the coupon's name and
        /// description, and its link into Website.
        /// </summary>
        public class SavingsItem
        {
            public SavingsItem()
            {
            }

            public SavingsItem(CouponBM coupon)
            {
                Name = coupon.CouponName;
                Description = coupon.CouponDescription;
                Website = coupon.Link;
            }

            public string Name { get; set; }
            public string Description { get; set; }
            public string Website { get; set; }
        }
    }
}
