/*
 * Row cells build their view only once they sit under a SearchHome page. OnParentSet walks up the
 * parent chain to the nearest SearchHome and borrows the View of the cell that the page's factory
 * method returns. Each subclass only chooses which factory to call. SearchResultView also looks at
 * which list is its parent. SearchResultTemplateSelector picks the template for a SearchResult
 * from its flags.
 */
using App3.SharedClasses;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class SearchHome
    {
        /// <summary>
        /// A row of the search page, built by the page's own cell factory once the row knows its page.
        /// </summary>
        public abstract class Row : ViewCell
        {
            protected abstract ViewCell Create(SearchHome page);

            protected override void OnParentSet()
            {
                base.OnParentSet();
                // The walk stops as soon as View is set, so only the nearest SearchHome builds the
                // view, and a later change of parent keeps the first view. With no SearchHome
                // ancestor, View stays null.
                for (var e = Parent; View == null && e != null; e = e.Parent)
                    if (e is SearchHome page)
                        View = Create(page).View;
            }
        }

        public class ZipRowTemplateView : Row { protected override ViewCell Create(SearchHome page) => page.CreateLocationCell(); }
        public class PriceResultView : Row { protected override ViewCell Create(SearchHome page) => page.CreatePharmacyPriceCell(); }
        public class CouponResultView : Row { protected override ViewCell Create(SearchHome page) => page.CreateCouponCell(); }
        public class CouponResultHeaderView : Row { protected override ViewCell Create(SearchHome page) => page.CreateCouponHeaderCell(); }
        public class SearchByNameRowView : Row { protected override ViewCell Create(SearchHome page) => CreateDrugCell(); }

        /// <summary>
        /// A recent or a top search, as the list it is in.
        /// </summary>
        public class SearchResultView : Row
        {
            /// <summary>
            /// Only a direct parent equal to page.RecentSearches gives the recent-search cell; any
            /// other parent gives the top-search cell.
            /// </summary>
            protected override ViewCell Create(SearchHome page) => Parent == page.RecentSearches ? page.CreateRecentDrugCell() : page.CreateTopDrugCell();
        }

        public class SearchResultTemplateSelector : DataTemplateSelector
        {
            public DataTemplate PriceTemplate { get; set; }
            public DataTemplate CouponTemplate { get; set; }
            public DataTemplate CouponHeaderTemplate { get; set; }
            public DataTemplate ZipTemplate { get; set; }

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                var result = (SearchResult)item;
                // The flags are tested in this order, zip, then coupon header, then coupon, so a
                // row with several flags takes the first match. A row with none of them gets
                // PriceTemplate. A non-SearchResult item throws InvalidCastException.
                return result.IsZipRow ? ZipTemplate : result.IsCouponHeader ? CouponHeaderTemplate : result.IsCouponResult ? CouponTemplate : PriceTemplate;
            }
        }
    }
}
