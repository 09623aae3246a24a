/*
 * Code-behind for a content page that only loads its XAML layout.
 */
using App3.Helpers;
using App3.ViewModels;
using Prism.Navigation;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class TestPage : ContentPage
    {
        public TestPage()
        {
            InitializeComponent();
        }
    }
}
