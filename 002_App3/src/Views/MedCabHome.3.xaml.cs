using Xamarin.Forms;

namespace App3.Views
{
    public partial class MedCabHome : ContentPage
    {
        public MedCabHome()
        {
            // Builds the XAML tree, including Root, which card bindings reference.
            InitializeComponent();
        }
    }
}
