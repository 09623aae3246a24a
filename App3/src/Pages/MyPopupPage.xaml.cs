using Rg.Plugins.Popup.Pages;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Pages
{
    // When using Xamarin.Forms.Xaml
    public partial class MyPopupPage : PopupPage
    {
        public MyPopupPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            // You can use awaitable methods inside OnAppearing()
            // as it runs after OnAppearingAnimationBegin()

            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // You can use awaitable methods inside OnDisappearing()
            // as it runs before OnDisappearingAnimationEnd()

            base.OnDisappearing();
        }

        protected override Task OnAppearingAnimationEnd()
        {
            // Fades the content in once the appearing animation has finished.
            return Content.FadeTo(1);
        }

        protected override Task OnDisappearingAnimationBegin()
        {
            // Fades the content out before the disappearing animation starts.
            return Content.FadeTo(0);
        }

        protected override bool OnBackButtonPressed()
        {
            // Return true if you don't want to close this popup page when a back button is pressed
            return true;
        }

        protected override bool OnBackgroundClicked()
        {
            // Return false if you don't want to close this popup page when a background of the popup page is clicked
            return base.OnBackgroundClicked();
        }
    }
}
