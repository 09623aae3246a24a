/*
 * Drives the login, password-request and anonymous-entry screens. The constructor fills Email,
 * Password, IsRemembered and CurrentOptions from the first stored options row, or from defaults
 * when no row exists. Login checks credentials through the API when connected, or otherwise
 * against users, groups, organizations and credentials already stored locally. On success it saves
 * the user, the options and the credential, then picks the main page by the user's Type. The other
 * commands replace Application.Current.MainPage with the login or password-request page, or enter
 * reporter mode.
 */
using App3.Models;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class LoginViewModel : INotifyPropertyChanged
    {
        //Services
        private NavigationService navigationService;

        private DialogService dialogService;

        private ApiService apiService;

        private DataService dataService;

        private NetService netService;

        private bool isRunning;

        /// <summary>
        /// Holds the API login result for the online path of Login.
        /// </summary>
        private Response response;

        /// <summary>
        /// The user resolved by the latest Login, whether online or offline. Its Id keys the
        /// credential saved for later offline logins.
        /// </summary>
        private User currentUser;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Email { get; set; }

        public string Password { get; set; }

        public bool IsRemembered { get; set; }

        /// <summary>
        /// Written back to storage by Login. The upload flags and PartDownloadDB are not edited
        /// there, so they keep the values read in the constructor.
        /// </summary>
        public Options CurrentOptions { get; set; }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsRunning
        {
            set
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
            get { return isRunning; }
        }

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public LoginViewModel()
        {
            navigationService = new NavigationService();

            dialogService = new DialogService();

            apiService = new ApiService();

            dataService = new DataService();

            netService = new NetService();

            CurrentOptions = new Options();

            var dbOptions = dataService.GetOptions();

            // With no saved options, remember defaults to true and the credential fields start
            // empty.
            if(dbOptions.Count() == 0)
            {
                IsRemembered = true;

                Email = "";

                Password = "";

                CurrentOptions = new Options
                {
                    IsRemember = true,

                    IsUploadDB = false,

                    IsUploadHelps = false,

                    IsUploadMunicipios = false,

                    PartDownloadDB = 0,

                    UserEmail = "",

                    Password = ""
                };

            }
            else
            {
                // With saved options, the first row prefills the login fields and is copied field
                // by field into a new Options object, so later edits to CurrentOptions do not
                // change the returned row.
                IsRemembered = dbOptions.First().IsRemember;

                Email = dbOptions.First().UserEmail;

                Password = dbOptions.First().Password;

                CurrentOptions = new Options
                {
                    IsRemember = dbOptions.First().IsRemember,

                    IsUploadDB = dbOptions.First().IsUploadDB,

                    IsUploadHelps = dbOptions.First().IsUploadHelps,

                    IsUploadMunicipios = dbOptions.First().IsUploadMunicipios,

                    PartDownloadDB = dbOptions.First().PartDownloadDB,

                    UserEmail = dbOptions.First().UserEmail,

                    Password = dbOptions.First().Password
                };
            }
        }

        public System.Windows.Input.ICommand LoginCommand
        {
            get
            {
                return new RelayCommand(Login);
            }
        }

        async void Login()
        {
            // Both checks run before IsRunning is set, so a missing field shows a warning without
            // turning on the busy flag.
            if (string.IsNullOrEmpty(Email))
            {
                await dialogService.ShowMessage("Advertencia", "Debe ingresar un usuario");
                return;
            }

            if (string.IsNullOrEmpty(Password))
            {
                await dialogService.ShowMessage("Advertencia", "Debe ingresar una constraseña");
                return;
            }

            IsRunning = true;

            // Online path: the API decides. On failure its message is shown and the busy flag is
            // cleared.
            if (netService.IsConnected())
            {
                response = await apiService.Login(
                    Email, 
                    Password);

                if (!response.IsSuccess)
                {
                    await dialogService.ShowMessage("Error", response.Message);

                    IsRunning = false;

                    return;
                }

                // The result is cast to User, and the entered password is attached so that the
                // user saved below carries it.
                currentUser = (User)response.Result;

                currentUser.Password = Password;
            }
            else
            {
                // Offline path: it depends on an earlier online login having stored users, groups,
                // organizations and credentials on the device.
                var users = dataService.GetUsers();

                var groups = dataService.GetGroups();

                var organizations = dataService.GetOrganizations();

                if(users == null || users.Count == 0)
                {
                    await dialogService.ShowMessage("Advertencia", "Inicie la sesión conectándose a internet.");

                    IsRunning = false;

                    return;
                }

                // The user is matched by the exact Email string. GrupoActivo and then its
                // Organization are resolved by id, and each stays null if no match is found.
                currentUser = users.Find(u => u.Email == Email);

                if (currentUser != null)
                {
                    currentUser.GrupoActivo = groups.Find(u => u.Id == currentUser.GrupoActivo_id);

                    if (currentUser.GrupoActivo != null)
                    {
                        currentUser.GrupoActivo.Organization = organizations.Find(u => u.Id == currentUser.GrupoActivo.Organization_id);
                    }
                }

                var usersLogin = dataService.GetUsersLogin();

                // The stored credential is looked up by the matched user's Id. When no user
                // matched, the credential is null and the check below fails.
                UserLogin userLogin = currentUser == null ? null : usersLogin.Find(u => u.Id == currentUser.Id);

                if (users == null || currentUser == null || userLogin == null || usersLogin == null)
                {
                    await dialogService.ShowMessage("Advertencia", "Usuario o contraseña incorrectos. Intente conectándose a internet.");

                    IsRunning = false;

                    return;
                }

                // The entered password must equal the password saved at the last successful login.
                // The != comparison is ordinal and case-sensitive.
                if(Password != userLogin.Password)
                {
                    await dialogService.ShowMessage("Advertencia", "Usuario o contraseña incorrectos. Intente conectándose a internet.");

                    IsRunning = false;

                    return;
                }

                users = null;

                groups = null;

                organizations = null;

                userLogin = null;

            }

            //Guardar usuario

            dataService.InsertUser(currentUser);

            //Guardar Opciones

            if (IsRemembered)
            {
                // When remember is on, the entered credentials go into the options row so the
                // constructor can prefill them next time. Otherwise the row's credentials are
                // blanked.
                CurrentOptions.UserEmail = Email;

                CurrentOptions.Password = Password;

                CurrentOptions.IsRemember = IsRemembered;
            }
            else
            {
                CurrentOptions.UserEmail = "";

                CurrentOptions.Password = "";

                CurrentOptions.IsRemember = false;
            }

            // Options and the credential are written on both paths, so each online login refreshes
            // the password that later offline logins compare against.
            dataService.InsertOptions(CurrentOptions);

            //Guardar password ofline
            var newUserLogin = new UserLogin
            {
                Id = currentUser.Id,

                Password = Password
            };

            dataService.InsertUserLogin(newUserLogin);

            IsRunning = false;


            // A Type of "Evaluador" maps to main page 1 and "Administrador" to main page 2. Any
            // other Type leaves the current page showing after a successful login.
            if (currentUser.Type == "Evaluador")
            {
                navigationService.SetMainPage(1, currentUser);
            }
            else if (currentUser.Type == "Administrador")
            {
                navigationService.SetMainPage(2, currentUser);
            }
        }

        public System.Windows.Input.ICommand SendOrderNewPasswordPageCommand
        {
            get
            {
                return new RelayCommand(SendOrderNewPasswordPage);
            }
        }

        /// <summary>
        /// Email is cleared, then the whole main page is replaced rather than pushed, so there is
        /// no back navigation to the login page.
        /// </summary>
        void SendOrderNewPasswordPage()
        {
            Email = "";

            Application.Current.MainPage = new OrderNewPasswordPage();
        }

        public System.Windows.Input.ICommand SendOrderPassCommand
        {
            get
            {
                return new RelayCommand(SendOrderPass);
            }
        }

        /// <summary>
        /// Connectivity is checked before Email, so an offline user sees the connection warning
        /// even when the field is empty. On success the app returns to a fresh LoginPage.
        /// </summary>
        async void SendOrderPass()
        {
            //Validar si el dispositivo esta conectado a la red
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para hacer esta solicitud");

                return;
            }

            if (string.IsNullOrEmpty(Email))
            {
                await dialogService.ShowMessage("Advertencia", "Debe ingresar un correo electrónico");

                return;
            }

            // This local variable shadows the response field, so the stored login result is left
            // untouched.
            var response = await apiService.OrderNewPassword(Email);

            if (!response.IsSuccess)
            {
                await dialogService.ShowMessage("Error", response.Message);

                return;
            }

            await dialogService.ShowMessage("Información", "En un momento recibirá un correo electrónico con una nueva contraseña.");

            Application.Current.MainPage = new LoginPage();
        }

        public System.Windows.Input.ICommand LoginPageCommand
        {
            get
            {
                return new RelayCommand(LoginPage);
            }
        }

        void LoginPage()
        {
            Application.Current.MainPage = new LoginPage();
        }

        public System.Windows.Input.ICommand AnonymousCommand
        {
            get
            {
                return new RelayCommand(WLogin);
            }
        }

        /// <summary>
        /// Enters the reporter main page without checking credentials or storing a user.
        /// </summary>
        void WLogin()
        {
            navigationService.SetMainPageReporter();
        }
    }
}
