/*
 * Content page whose layout comes entirely from its XAML markup.
 */
using Xamarin.Forms;

namespace App3.Views
{
    public partial class WalgreensHome : ContentPage
    {
        public WalgreensHome()
        {
            InitializeComponent();
        }
    }
}
