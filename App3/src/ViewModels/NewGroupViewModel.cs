/*
 * Drives the new-group form: the view fills Name and chooses an organization from the collection
 * taken from the shared MainViewModel. SyncGroupCommand then checks connectivity, name and
 * organization in that order, posts the group through ApiService, and appends a GroupItemViewModel
 * with the returned id to MainViewModel.Groups. It then clears the form and pops the page.
 */
using App3.Models;
using App3.OfflineData;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace App3.ViewModels
{
    /// <summary>
    /// Inherits Group, so Name, Organization_id and Responsable_id are the form's own bound fields.
    /// </summary>
    public class NewGroupViewModel:Group, INotifyPropertyChanged
    {

        #region Atributos
        private DialogService dialogService;
        private ApiService apiService;
        private MainViewModel mainViewModel;
        private NetService netService;
        private List<string> organizationList;
        private Organization selectedOrganization;
        #endregion

        #region Propiedades desde MainView
        public List<string> OrganizationList
        {
            get { return this.organizationList; }
        }
        /// <summary>
        /// Assigned in the constructor from MainViewModel.Organizations, the list an organization
        /// is chosen from.
        /// </summary>
        public ObservableCollection<OrganizationItemViewModel> Organizations { get; set; } 
        #endregion
        
        #region Selecciones Públicas
        public Organization SelectedOrganization
        {
            get { return this.selectedOrganization; }
            // Setting an organization also writes its Id into Organization_id, the value SyncGroup
            // tests against zero and sends to the API.
            set
            {
                this.selectedOrganization = value;
                this.Organization_id = selectedOrganization.Id;
                    
                OnPropertyChanged("SelectedOrganization");
            }
        }
        #endregion
        #region Constructor
        public NewGroupViewModel()
        {
            dialogService = new DialogService();
            apiService = new ApiService();
            mainViewModel = MainViewModel.GetInstance();
            netService = new NetService();

            Organizations = mainViewModel.Organizations;
        }
        #endregion

        #region Comandos
        public ICommand SyncGroupCommand
        {
            get
            {
                return new RelayCommand(SyncGroup);
            }
        }

        /// <summary>
        /// Each failed check shows a warning and returns before any request, so nothing is sent
        /// while offline, with an empty name, or without an organization.
        /// </summary>
        private async void SyncGroup()
        {
            //Validar si hay conexion a Internet
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet.");
                return;
            }
            
            if (string.IsNullOrEmpty(this.Name))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el nombre del grupo");
                return;
            }

            // Zero means no organization is selected; it is also the value the form is reset to
            // after a save.
            if (this.Organization_id==0)
            {
                await this.dialogService.ShowMessage("Advertencia", "Seleccione la organización"); 
                return;
            }

            // The responsible user is always the logged-in user from MainViewModel, replacing any
            // bound value.
            this.Responsable_id = this.mainViewModel.UserLoged.Id;
            var response = await apiService.SyncGroup(Name, Organization_id, Responsable_id);

            if (!response.IsSuccess)
            {
                await dialogService.ShowMessage("Error", response.Message);
                return;
            }

            // The response body must be a JSON object with an integer id; for example, {"id": 12}
            // gives 12.
            var id = (int)Newtonsoft.Json.Linq.JObject.Parse(response.Result.ToString())["id"];


            // The item is built from the submitted values before they are cleared, so the list
            // shows the saved group.
            mainViewModel.Groups.Add(new GroupItemViewModel()
            {
                Id = id,
                Name = Name,
                Organization_id = Organization_id,
                Responsable_id = Responsable_id
                
            });

            Name = "";
            Organization_id = 0;
            Responsable_id = 0; 

            await dialogService.ShowMessage("Información", "El grupo fue guardado");
            await App.Navigator.PopAsync();

        }
        #endregion

        #region Comandos de Organización
        public ICommand SetNewOrganizationCommand
        {
            get
            {
                return new RelayCommand(SetNewOrganization);
            }
        }

        private async void SetNewOrganization()
        {
            await App.Navigator.PushAsync(new NewOrganizationPage());
        }
        #endregion
    }
}
