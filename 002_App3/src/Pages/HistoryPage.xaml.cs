using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HistoryPage : ContentPage
    {
        public HistoryPage()
        {
            InitializeComponent();
        }
    }
}
