/*
 * Exposes a navigation bar's background and text colours as two bindable properties, so a page
 * bound to this view model can redraw its bar when either colour changes.
 */
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;
using App3.Resources;
using App3.ViewModels;
using App3;
using App3.Interfaces;
using Prism.Events;
using Xamarin.Essentials;
using FFImageLoading.Svg.Forms;
using Rg.Plugins.Popup.Contracts;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace App3.ViewModels
{
    public class NavPageViewModel : BindableBase
    {
        /// <summary>
        /// The navigation bar defaults to an orange background with white text. Later changes reach
        /// the view through SetProperty.
        /// </summary>
        public NavPageViewModel()
        {
            BarColor = Colors.Orange;
            BarTextColor = Color.White;
        }

        /// <summary>
        /// Write this field only through BarColor, so that change notifications are raised.
        /// </summary>
        private Color _barColor;
        public Color BarColor {
            get {
                return _barColor;
            }
            set {
                // SetProperty raises no notification when the new colour equals the stored one, so
                // assigning the same colour again does not update the view.
                SetProperty(ref _barColor, value);
            }
        }

        private Color _barTextColor;
        public Color BarTextColor {
            get
            {
                return _barTextColor;
            }
            set
            {
                SetProperty(ref _barTextColor, value);
            }
        }
    }
}
