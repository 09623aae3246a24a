/*
 * Menu page whose click handlers each push a newly created page modally, so every click builds a
 * fresh instance and the modal stack grows until a page is popped.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuPage : ContentPage
    {
        public MainMenuPage()
        {
            // Must run before any control from the XAML is used, since it loads the compiled
            // layout.
            InitializeComponent();
            
        }

        /// <summary>
        /// The handler is async void to fit the event signature, and an exception from
        /// PushModalAsync is not caught here.
        /// </summary>
        async void Info_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new StudentDetailPage());
        }

        async void Schedule_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new ClassSchedulePage());
        }

        async void Library_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new LibraryBookPage());
        }

        async void Fee_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new StudentFeePage());
        }

        async void Subject_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new StudentSubjectAttPage());
        }

        async void Result_ClickedAsync(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new StudentResultPage());
        }

    }
}
