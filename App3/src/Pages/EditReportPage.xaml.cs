/*
 * Builds the edit report page from its XAML; nothing more.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class EditReportPage : ContentPage
    {
        public EditReportPage()
        {
            InitializeComponent();
        }
    }
}
