/*
 * Builds the new group page from its XAML only.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class NewGroupPage : ContentPage
    {
        public NewGroupPage()
        {
            InitializeComponent();
        }
    }
}
