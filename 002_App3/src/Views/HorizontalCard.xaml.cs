using Xamarin.Forms;

namespace App3.Views
{
    public partial class HorizontalCard : ContentPage
    {
        public HorizontalCard()
        {
            InitializeComponent();
        }
    }
}
