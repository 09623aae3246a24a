/*
 * Backs the user profile and password-change pages, extending User with notifying properties for
 * the form. Its commands push ChangePasswordPage, pop back, or run ChangePassword. ChangePassword
 * checks connectivity and a chain of local rules before calling ApiService. Only after the server
 * reports success does it update the inherited Password, save the user through DataService, clear
 * the form and close the page.
 */
using App3.Helpers;
using GalaSoft.MvvmLight.Command;
using App3.Models;
using App3.Services;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using App3.Pages;
using System.ComponentModel;

namespace App3.ViewModels
{
    public class UserViewModel : User, INotifyPropertyChanged
    {


        #region Services
        private NetService netService;
        private DialogService dialogService;
        private ApiService apiService;
        private DataService dataService;
        #endregion

        #region Attributes

        /// <summary>
        /// These back visibility flags that are changed only through the notifying properties
        /// below. Nothing in this class sets them.
        /// </summary>
        bool isVisibleGrupoActivo;
        bool isVisibleOrganizacion;
        /// <summary>
        /// These hold the three password form inputs. ChangePassword reads them and resets them to
        /// empty after a successful change.
        /// </summary>
        private string oldPassword;
        private string newPassword;
        private string confirmNewPassword;
        #endregion

        #region Events
        /// <summary>
        /// Raised through OnPropertyChanged by every property setter in this class, so listeners
        /// learn of each change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public string OldPassword
        {
            get { return this.oldPassword; }
            set
            {
                this.oldPassword = value;
                OnPropertyChanged("OldPassword");
            }
        }
        public string NewPassword
        {
            get { return this.newPassword; }
            set
            {
                this.newPassword = value;
                OnPropertyChanged("NewPassword");
            }
        }
        public string ConfirmNewPassword
        {
            get { return this.confirmNewPassword; }
            set
            {
                this.confirmNewPassword = value;
                OnPropertyChanged("ConfirmNewPassword");
            }
        }


        public bool IsVisibleGrupoActivo
        {
            get { return this.isVisibleGrupoActivo; }
            set
            {
                this.isVisibleGrupoActivo = value;
                OnPropertyChanged("IsVisibleGrupoActivo");
            }
        }

        public bool IsVisibleOrganizacion
        {
            get { return this.isVisibleOrganizacion; }
            set
            {
                this.isVisibleOrganizacion = value;
                OnPropertyChanged("IsVisibleOrganizacion");
            }
        }
        #endregion

        #region constructors
        public UserViewModel()
        {
            this.netService = new NetService();
            this.dialogService = new DialogService();
            this.apiService = new ApiService();
            this.dataService = new DataService();
        }
        #endregion
        #region Methods
        /// <summary>
        /// The event is invoked only when a handler is attached. The name passed must match the
        /// property name for listeners to react to it.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #region Command

        /// <summary>
        /// Each read builds a new RelayCommand. Accept only pops back to the previous page.
        /// </summary>
        public ICommand AcceptCommand
        {
            get
            {
                return new RelayCommand(Accept);
            }
        }
        private async void Accept()
        {
            await App.Navigator.PopAsync();
        }

        public ICommand ChangePassPageCommand
        {
            get
            {
                return new RelayCommand(ChangePassPage);
            }
        }

        private async void ChangePassPage()
        {
            await App.Navigator.PushAsync(new ChangePasswordPage());
        }

        public ICommand ChangePasswordCommand
        {
            get
            {
                return new RelayCommand(ChangePassword);
            }
        }
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, each showing its own warning.
        /// Connectivity is checked first, then empty fields, then the current password, length,
        /// difference and confirmation.
        /// </summary>
        private async void ChangePassword()
        {
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet.");
                return;
            }

            if (string.IsNullOrEmpty(this.OldPassword) || string.IsNullOrEmpty(this.NewPassword) || string.IsNullOrEmpty(this.ConfirmNewPassword))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese valores en todos los campos para continuar.");
                return;
            }

            // Password is the value inherited from User, so a wrong current password is rejected
            // locally before any network call.
            if (this.OldPassword != this.Password)
            {
                await dialogService.ShowMessage("Advertencia", "La contraseña actual actual no coincide con la que ingresó.");
                return;
            }

            // The minimum length is 5, so "abcd" is rejected and "abcde" passes.
            if (this.NewPassword.Length < 5)
            {
                await dialogService.ShowMessage("Advertencia", "La contraseña nueva debe tener al menos 5 caracteres.");
                return;
            }
            // OldPassword already equals Password at this point, so this also keeps the new
            // password from matching the stored one.
            if (this.NewPassword == this.OldPassword)
            {
                await dialogService.ShowMessage("Advertencia", "La nueva contraseña debe ser distinta a la anterior.");
                return;
            }

            if (this.NewPassword != this.ConfirmNewPassword)
            {
                await dialogService.ShowMessage("Advertencia", "El campo de confirmación debe tener la misma contraseña.");
                return;
            }

            // The request carries only the inherited Email and the new password; the old password
            // was verified locally above.
            var response = await apiService.ChangePassword(this.Email, this.NewPassword);
            if (response.IsSuccess)
            {

                await dialogService.ShowMessage("Información", "Su contraseña ha sido modificada.");

                // Local state changes only after the server succeeds. The user is then saved
                // through dataService.UpdateUser so the stored copy holds the new password.
                this.Password = this.NewPassword;
                dataService.UpdateUser(this);

                // Each assignment raises PropertyChanged, which empties the bound fields before
                // the page is popped.
                this.OldPassword = "";
                this.NewPassword = "";
                this.ConfirmNewPassword = "";
                await App.Navigator.PopAsync();
            }
            else
            {
                // On failure nothing local changes and the fields keep their values, so the same
                // input can be submitted again.
                await dialogService.ShowMessage("Error", "No se pudo completar la operación.");
            }

        }
        #endregion

    }
}
