/*
 * Code-behind for a home page with a pull-out quick menu. The constructor fixes two vertical
 * offsets for the menu. A height change sizes the notification area and parks the menu at the
 * lower offset. A tap switches the menu between the two offsets, resizes the notification area and
 * turns the handle icon. Every view-model call casts BindingContext, so it must be a
 * MedCabHomeViewModel.
 */
using App3.Helpers;
using App3.ViewModels;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using TabNavigation;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace App3.Views
{
    public partial class MedCabHome : ContentPage
    {

        /// <summary>
        /// Holds the menu's current offset and starts at 0, which equals neither offset, so the
        /// first tap takes the else branch and moves the menu to _minY.
        /// </summary>
        double _transY;
        double _maxY;
        double _minY;
        double _defaultHeight;
        double _height;
        double _width;
        readonly TapGestureRecognizer _tapGesture = new TapGestureRecognizer();
        // The named views of the layout that InitializeComponent (MedCabHome.Layout.cs) builds.
        ContentPage Root;
        Grid VerticalLayout, CardView, QuickMenuLayout, QuickMenuInnerLayout, Notification;
        StackLayout AppPassLayout;
        CustomControls.AddPassButton PassBtn;
        Frame QuickMenuPullLayout;
        FFImageLoading.Svg.Forms.SvgCachedImage HandleImage;
        public MedCabHome()
        {
            try
            {
                InitializeComponent();

                _minY = 50;
                _maxY = 230;
                // The lower resting offset is 230 on most platforms and 300 on iOS.
                if (Device.RuntimePlatform == Device.iOS)
                    _maxY += 70;
            }
            catch (Exception e) { Auditor.LogError(e); }
        }

        private void NavigateToSearch(object sender, EventArgs e)
        {
            // The Pharmacy tab is opened only when the view model reports that it did not open a
            // modal search.
            if (!((MedCabHomeViewModel)BindingContext).OpenedModalSearch())
                TabPage.MasterPage.ChangeToPageIndex((int)TabNavigation.TabIndex.Pharmacy);
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == HeightProperty.PropertyName)
            {
                // The notification area fills the height left under the parked menu; for example,
                // a height of 800 with a 100-high quick menu gives 800 − 100 − 230 = 470.
                _defaultHeight = (Height - QuickMenuLayout.Height) - _maxY;
                Device.BeginInvokeOnMainThread(() =>
                {
                    Notification.HeightRequest = _defaultHeight;
                    QuickMenuPullLayout.TranslationY = _maxY;
                });
            }
        }

        void _tapGesture_Tapped(object sender, EventArgs e)
        {
            if (_transY == _minY)
            {
                Device.BeginInvokeOnMainThread(() =>
                {

                    QuickMenuPullLayout.TranslateTo(0, _maxY, 250, Easing.CubicIn).ContinueWith(a =>
                    {
                        // Closing shrinks the notification area only after the slide finishes, so
                        // it is not cut short while the menu is still moving.
                        Device.BeginInvokeOnMainThread(() => Notification.HeightRequest = Height - QuickMenuLayout.Height - _maxY);
                    });

                    HandleImage.RotateTo(270, 250, Easing.CubicIn);
                });
                _transY = _maxY;
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    QuickMenuPullLayout.TranslateTo(0, _minY, 250, Easing.CubicIn);
                    // Opening grows the notification area at once, for example to 800 − 100 − 50 =
                    // 650, while the slide is still running.
                    Notification.HeightRequest = Height - QuickMenuLayout.Height - _minY;

                    HandleImage.RotateTo(90, 250, Easing.CubicIn);
                });
                _transY = _minY;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((MedCabHomeViewModel)BindingContext).UpdatePasskitButton();
            ((MedCabHomeViewModel)BindingContext).GetCard();
            ((MedCabHomeViewModel)BindingContext).ReloadPage();
        }
    }
}
