using Xamarin.Forms;

namespace App3.Pages
{
    /// <summary>
    /// The signed-in shell: the side menu, and the navigation stack that the app's code pushes on.
    /// </summary>
    public partial class MasterPage : FlyoutPage
    {
        public MasterPage()
        {
            InitializeComponent();
            App.Master = this;
            App.Navigator = Navigator;
        }
    }
}
