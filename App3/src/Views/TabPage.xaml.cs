/*
 * Hosts the app's tabs and keeps the most recently constructed instance in a static property.
 * Callers can switch tabs by index. When the rotation feature flag is on, it navigates to the
 * "HorizontalCard" route the first time the page turns landscape. The stored size and the
 * landscape flag make that navigation fire once per landscape stretch, and returning to portrait
 * rearms it.
 */
using App3.Helpers;
using App3.ViewModels;
using Prism.Plugin.Popups;
using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class TabPage : TabbedPage
    {
        private double _height;
        private double _width;
        private bool _launchedHorizontal = false;

        public static TabPage MasterPage { get; set; }

        public TabPage()
        {
            try
            {
                InitializeComponent();
                // Each new instance overwrites this static reference.
                MasterPage = this;
                _width = this.Width;
                _height = this.Height;
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }

        public void ChangeToPageIndex(int index)
        {
            int count = this.Children.Count;
            // An out-of-range index is ignored silently; for example, index 3 with three children
            // changes nothing.
            if (index >= 0 && index < count)
            {
                var page = this.Children[index];
                this.CurrentPage = page;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (!FeatureFlags.UseRotationCard)
                return;
            // The stored size is compared so that repeated calls with an unchanged size do
            // nothing.
            if (width != _width || height != _height)
            {
                _width = width;  //width is current width of your page
                _height = height;  //height is current height of your page
                if (width > height)
                {
                    // Navigation already fired during this landscape stretch.
                    if (_launchedHorizontal)
                        return;
                    _launchedHorizontal = true;
                    var viewModel = BindingContext as TabPageViewModel;
                    if (viewModel?.NavService != null)
                    {
                        viewModel.NavService.NavigateAsync("HorizontalCard");
                    }
                }
                else
                {
                    _launchedHorizontal = false;
                }
            }
        }
    }
}
