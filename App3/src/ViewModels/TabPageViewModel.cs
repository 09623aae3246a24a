/*
 * Holds the tab bar colors for the tab page and exposes its navigation service. Only on Android
 * does the constructor assign the four colors; on other platforms they are not set here.
 */
using App3.Events;
using App3.Interfaces;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class TabPageViewModel : BindableBase
    {
        #region Properties
        private readonly IAccountHelper _accountHelper;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Read-only access to the injected navigation service for the bound page.
        /// </summary>
        public INavigationService NavService => _navigationService;

        /// <summary>
        /// Each color setter uses SetProperty, so bindings update only when a different color is
        /// assigned.
        /// </summary>
        private Color _barColor;
        public Color BarColor
        {
            get => _barColor;
            set => SetProperty(ref _barColor, value);
        }

        private Color _barTextColor;
        public Color BarTextColor
        {
            get => _barTextColor;
            set => SetProperty(ref _barTextColor, value);
        }

        private Color _barSelected;
        public Color BarSelected
        {
            get => _barSelected;
            set => SetProperty(ref _barSelected, value);
        }

        private Color _barItem;
        public Color BarItem
        {
            get => _barItem;
            set => SetProperty(ref _barItem, value);
        }

        #endregion

        public TabPageViewModel(IEventAggregator eventAggregator,
            IAccountHelper accountHelper,
            INavigationService navigationService)
        {
            _accountHelper = accountHelper;
            _navigationService = navigationService;
            // Orange bar; unselected items and bar text use white at half alpha through
            // MultiplyAlpha(0.5), and the selected item is full white.
            if (Device.RuntimePlatform == Device.Android)
            {
                // Android colors (theme toming)
                BarColor = Colors.Orange;
                BarTextColor = Color.White.MultiplyAlpha(0.5);
                BarItem = Color.White.MultiplyAlpha(0.5);
                BarSelected = Color.White;
            }
        }
    }
}
