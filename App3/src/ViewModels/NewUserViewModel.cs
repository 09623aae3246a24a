/*
 * Backs a form that creates a user. Inheriting User supplies the Name, Email, Type and
 * GrupoActivo_id fields. Groups is the shared list from MainViewModel, and choosing a group copies
 * its Id into GrupoActivo_id. SyncUser checks connectivity and each field in turn, stopping at the
 * first failure with a warning. It then sends the data through ApiService and reads the new "id"
 * from the JSON reply. The created user is added to the shared Users list before the page is
 * popped.
 */
using App3.Models;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class NewUserViewModel:User
    {
        #region Services

        DialogService dialogService;
        ApiService apiService;
        MainViewModel mainViewModel;
        NetService netService;

        #endregion

        #region Attributes
        Group selectedGroup;
        #endregion

        #region Properties
        /// <summary>
        /// The same collection object as mainViewModel.Groups, so the picker shows the shared list
        /// rather than a copy.
        /// </summary>
        public ObservableCollection<GroupItemViewModel> Groups { get; set; }

        public Group SelectedGroup
        {
            get { return selectedGroup; }
            set
            {
                // Any value must be non-null, because the setter reads its Id straight away.
                selectedGroup = value;
                GrupoActivo_id = selectedGroup.Id;
                OnPropertyChanged("SelectedGroup");
            }
        }

        #endregion

        #region Constructors
        public NewUserViewModel()
        {
            dialogService = new DialogService();
            apiService = new ApiService();
            netService = new NetService();

            mainViewModel = MainViewModel.GetInstance();
            Groups = mainViewModel.Groups;
            // Starts with an empty GroupsViewModel so SelectedGroup is never null; an Id of 0 is
            // what SyncUser treats as "no group chosen".
            SelectedGroup = new GroupsViewModel();
        }
        #endregion

        #region Commands
        public ICommand SyncUserCommand
        {
            get
            {
                return new RelayCommand(SyncUser);
            }
        }

        async void SyncUser()
        {
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet.");
                return;
            }

            if (string.IsNullOrEmpty(Name))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el nombre del usuario");
                return;
            }

            if (string.IsNullOrEmpty(Email))
            {
                await dialogService.ShowMessage("Advertencia", "Seleccione el email del usuario");
                return;
            }

            if (string.IsNullOrEmpty(Type))
            {
                await dialogService.ShowMessage("Advertencia", "Seleccione el tipo de usuario");
                return;
            }

            // An Id of 0 is taken as no selection, so a group whose Id is 0 cannot be chosen.
            if(SelectedGroup.Id == 0)
            {
                await dialogService.ShowMessage("Advertencia", "Seleccione un grupo donde estará activo el usuario");
                return;
            }

            // Copied again in case GrupoActivo_id was changed through the inherited property after
            // the group was selected.
            GrupoActivo_id = selectedGroup.Id;

            var response = await apiService.SyncUser(Name, Email, Type, selectedGroup.Id);

            if (!response.IsSuccess)
            {
                await dialogService.ShowMessage("Error", response.Message);
                return;
            }

            // The result is expected to be a JSON object as text; Parse throws if it is not.
            JObject json =  JObject.Parse(response.Result.ToString());

            // The explicit cast throws if "id" is missing or cannot be converted to an int.
            int ultimaid = (int)json["id"];

            // Adding to the shared Users collection lets the user list show the new entry without
            // reloading.
            mainViewModel.Users.Add(new UserItemViewModel
            {
                Id = ultimaid,
                Name = Name,
                Email = Email,
                Type = Type,
                GrupoActivo_id = GrupoActivo_id
            });

            await dialogService.ShowMessage("Información", "Fue enviado un mensaje con los datos de acceso al correo del nuevo usuario");
            // The form page is popped only after the confirmation message call completes.
            await App.Navigator.PopAsync();

        }
        #endregion
    }
}
