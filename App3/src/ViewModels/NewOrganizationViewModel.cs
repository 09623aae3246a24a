/*
 * Drives the new-organization form. SyncOrganizationCommand requires a connection and a non-empty
 * name, email, phone, website, address and city, checked in that order. It then fills two
 * defaults, posts the organization through ApiService, and appends an OrganizationItemViewModel
 * with the returned id to MainViewModel.Organizations. Finally it clears the form fields and pops
 * the page.
 */
using App3.Models;
using App3.OfflineData;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// Inherits Organization so the form binds directly to the model's fields.
    /// </summary>
    public class NewOrganizationViewModel:Organization
    {
        #region Atributos
        private DialogService dialogService;
        private ApiService apiService;
        private MainViewModel mainViewModel;
        private NetService netService;
        
        #endregion

        #region Constructor
        public NewOrganizationViewModel()
        {
            dialogService = new DialogService();
            apiService = new ApiService();
            netService = new NetService();
            mainViewModel = MainViewModel.GetInstance();
        }
        #endregion

      
        #region Proceso de Guardar Organización
        public ICommand SyncOrganizationCommand
        {
            get
            {
                return new RelayCommand(SyncOrganization);
            }
        }

        /// <summary>
        /// Every failed check shows a warning and returns early, so no request is sent while
        /// offline or with any empty field.
        /// </summary>
        private async void SyncOrganization()
        {
            //Validar si hay conexion a Internet
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet.");
                return;
            }

            // Only the first empty field is reported, so the user fixes fields one message at a
            // time.
            if (string.IsNullOrEmpty(this.Name))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el nombre de la institución");
                return;
            }

            if (string.IsNullOrEmpty(this.Email))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el email de contacto");
                return;
            }

            if (string.IsNullOrEmpty(this.Phone))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el teléfono de contacto");
                return;
            }

            if (string.IsNullOrEmpty(this.Website))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el sitio web de la institución");
                return;
            }

            if (string.IsNullOrEmpty(this.Address))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese la dirección de contacto de la institución");
                return;
            }

            if (string.IsNullOrEmpty(this.City))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese la ciudad de contacto de la institución");
                return;
            }
            
            //valores por defecto para guardar Organización
            this.Assigned_to = 1;
            // Assigned_to is fixed at 1 and Description at a single space; both go to the API and
            // into the new list item.
            this.Description = " ";

            var response = await apiService.SyncOrganization(Name,Email, Phone, Website, Assigned_to, Address, City, Description);

            if (!response.IsSuccess)
            {
                await dialogService.ShowMessage("Error", response.Message);
                return;
            }
            
            // Expects a JSON object with an integer id; for example, {"id": 5} yields 5 for the
            // new item.
            var id = (int)Newtonsoft.Json.Linq.JObject.Parse(response.Result.ToString())["id"];

            // This is the same MainViewModel collection that NewGroupViewModel reads its
            // organization choices from.
            mainViewModel.Organizations.Add(new OrganizationItemViewModel()
            {
                Id =id,
                Name =Name,
                Email = Email,
                Phone =Phone,
                Website =Website,
                Assigned_to=Assigned_to,
                Address =Address,
                City=City,
                Description=Description
            });

            
            // Assigned_to and Description are not reset here, so they keep 1 and a single space
            // until the next save sets them again.
            Name = "";
            Email = "";
            Phone = "";
            Website = ""; 
            Address = "";
            City = ""; 

            await dialogService.ShowMessage("Información", "Su organización fue guardada");
            await App.Navigator.PopAsync();

        } 
        #endregion
    }
}
