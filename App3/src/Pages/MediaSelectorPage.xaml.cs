/*
 * Builds the media selector page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class MediaSelectorPage : ContentPage
    {
        public MediaSelectorPage()
        {
            InitializeComponent();
        }
    }
}
