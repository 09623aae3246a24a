/*
 * Builds the close page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class ClosePage : ContentPage
    {
        public ClosePage()
        {
            InitializeComponent();
        }
    }
}
