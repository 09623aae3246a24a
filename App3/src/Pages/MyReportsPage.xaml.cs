/*
 * Builds the my reports page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class MyReportsPage : ContentPage
    {
        public MyReportsPage()
        {
            InitializeComponent();
        }
    }
}
