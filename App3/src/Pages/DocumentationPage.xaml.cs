/*
 * Builds the documentation page from its XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class DocumentationPage : ContentPage
    {
        public DocumentationPage()
        {
            InitializeComponent();
        }
    }
}
