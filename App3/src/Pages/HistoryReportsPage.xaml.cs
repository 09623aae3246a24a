/*
 * Builds the history reports page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class HistoryReportsPage : ContentPage
    {
        public HistoryReportsPage()
        {
            InitializeComponent();
        }
    }
}
