/*
 * Code-behind for a Xamarin.Forms page that builds its XAML layout and binds it to a
 * caller-supplied view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using App3.ViewModels;
using App3.Views;
using App3.Models;
using App3.Services;

namespace App3.Views
{
     [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LibBookReviewPage : ContentPage
    {
        public LibBookReviewPage(LibBookReviewViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML-created child elements already exist and
            // inherit this context.
            this.BindingContext = viewModel;
        }
    }
}
