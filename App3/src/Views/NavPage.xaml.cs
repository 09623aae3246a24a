/*
 * A navigation page with a bindable HasShadow flag that defaults to true; when built around a root
 * page, it takes that page's icon and title.
 */
using Prism.Ioc;
using System;
using System.Runtime;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    public partial class NavPage : NavigationPage
    {
        public bool HasShadow
        {
            set { SetValue(HasShadowProperty, value); }
            get { return (bool)GetValue(HasShadowProperty); }
        }

        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create("HasShadow", typeof(bool), typeof(NavPage), true);

        /// <summary>
        /// Writes HasShadowProperty on any bindable object passed in, not only on a NavPage.
        /// </summary>
        public static void SetHasShadow(BindableObject view, bool value)
        {
            view.SetValue(HasShadowProperty, value);
        }

        public NavPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                // The exception is logged and construction carries on.
                Helpers.Auditor.LogError(e);
            }
        }

        public NavPage(Page page) : base(page)
        {
            InitializeComponent();

            // Both values are copied from the root page once, during construction.
            Icon = page.Icon;
            Title = page.Title;
        }
    }
}
