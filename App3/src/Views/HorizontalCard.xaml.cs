using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class HorizontalCard : ContentPage
    {
        public HorizontalCard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The card is the landscape face of the tabs (TabPage opens it); turned upright again, it closes.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (height > width)
                (BindingContext as HorizontalCardViewModel)?.NavService.GoBackAsync();
        }
    }
}
