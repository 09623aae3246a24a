/*
 * Backs one entry of the location-evaluation menu and pushes a page chosen by the numeric Id once
 * that entry's preconditions pass. Ids 1 to 4 map to different pages with different checks, and
 * any other Id does nothing. The shared MainViewModel supplies the saved options that tell whether
 * the catastral database was downloaded.
 */
using System;
using System.Windows.Input;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class LocationEvaluationItemViewModel
    {
        #region Properties
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        #endregion

        #region Attributes
        private NavigationService navigationService;
        private DialogService dialogService;
        private NetService netService;
        private MainViewModel mainViewModel;
        #endregion

        #region Constructor
        public LocationEvaluationItemViewModel()
        {
            navigationService = new NavigationService();
            dialogService = new DialogService();
            netService = new NetService();
            mainViewModel = MainViewModel.GetInstance();
        }
        #endregion

        #region Commands
        public ICommand SelectLocationEvaluationCommand
        {
            // A new RelayCommand is created on every read of the property.
            get { return new RelayCommand(SelectLocationEvaluation); }
        }

        /// <summary>
        /// Preconditions differ per Id: 1 needs nothing, 2 needs the downloaded-database flag, 3
        /// needs a connection and then the flag, and 4 needs only a connection. When a check fails,
        /// a warning is shown and no page is pushed.
        /// </summary>
        private async void SelectLocationEvaluation()
        {
            if (Id == 1)
            {
                await App.Navigator.PushAsync(new LocationFieldsPage());
            }
            else if (Id == 2)
            {
                // The flag read here is the one DownloadDB saves as true before its first part is
                // fetched.
                if (!mainViewModel.NewLogin.CurrentOptions.IsUploadDB)
                {
                    await dialogService.ShowMessage(
                        "Advertencia",
                        "Debe descargar la base de datos catastral para usar esta herramienta. Vaya al inicio seleccione el menú Configuración, luego selecciones Base de Datos y finalmente presione el botón Descargar o Actualizar");
                }
                else
                {
                    await App.Navigator.PushAsync(new LocationCatastroPage());
                }
            }
            else if (Id == 3)
            {
                if (!netService.IsConnected())
                {
                    await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para usar esta herramienta");
                }
                else
                {
                    if (!mainViewModel.NewLogin.CurrentOptions.IsUploadDB)
                    {
                        await dialogService.ShowMessage(
                            "Advertencia",
                            "Debe descargar la base de datos catastral para usar esta herramienta");
                    }
                    else
                    {
                        await App.Navigator.PushAsync(new LocationPage());
                    }
                }
            }
            else if (Id == 4)
            {
                if (!netService.IsConnected())
                {
                    await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para usar esta herramienta");
                }
                else
                {
                    await App.Navigator.PushAsync(new GeolocationMapEvaluationPage());
                }
            }
        }
        #endregion
    }
}
