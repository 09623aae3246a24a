/*
 * Builds the database page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class DataBasePage : ContentPage
    {
        public DataBasePage()
        {
            InitializeComponent();
        }
    }
}
