// Stand-in for CarouselView.FormsPlugin's CarouselViewControl: Xamarin.Forms' CarouselView with the plugin's
// settings; PositionSelectedCommand runs when the shown item changes.
using System.Windows.Input;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum CarouselViewOrientation { Horizontal, Vertical }

    public class CarouselViewControl : Xamarin.Forms.CarouselView
    {
        public static readonly BindableProperty PositionSelectedCommandProperty = BindableProperty.Create(nameof(PositionSelectedCommand), typeof(ICommand), typeof(CarouselViewControl));

        public ICommand PositionSelectedCommand { get => (ICommand)GetValue(PositionSelectedCommandProperty); set => SetValue(PositionSelectedCommandProperty, value); }
        /// <summary>
        /// These four are only stored here and change nothing shown, unlike the plugin's control.
        /// </summary>
        public bool ShowIndicators { get; set; }
        public Color CurrentPageIndicatorTintColor { get; set; }
        public int InterPageSpacing { get; set; }
        public CarouselViewOrientation Orientation { get; set; }

        public CarouselViewControl() => PositionChanged += (s, e) => PositionSelectedCommand?.Execute(e.CurrentPosition);
    }
}
