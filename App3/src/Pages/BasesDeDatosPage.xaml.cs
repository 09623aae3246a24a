/*
 * Code-behind for a page whose download buttons each carry a record id in CommandParameter; the
 * click handler turns that into an int and hands it to DownloadBaseDato on the MainViewModel from
 * GetInstance.
 */
using App3.Models;
using App3.Services;
using App3.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Pages
{
    public partial class BasesDeDatosPage : ContentPage
    {
        private MainViewModel mainViewModel;
        private DialogService dialogService;

        public BasesDeDatosPage()
        {
            this.mainViewModel = MainViewModel.GetInstance();
            this.dialogService = new DialogService();
            InitializeComponent();
        }

        protected void DownloadButtonClicked(object sender, System.EventArgs e)
        {
            // The sender must be a Button whose CommandParameter text is an integer, e.g. "7"
            // gives id 7; anything else throws.
            int basedataId = int.Parse((sender as Button).CommandParameter.ToString());
            mainViewModel.DownloadBaseDato(basedataId);
        }
    }
}
