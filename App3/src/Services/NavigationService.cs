/*
 * Routes the app's screens by name and switches the root page at login and logout. Navigate closes
 * the flyout menu, then either pushes a new page onto App.Navigator, only updates shared state, or
 * blocks the move with a warning when there is no connection. Logout rebuilds the view model,
 * keeping the saved credentials only if "remember" was set, and shows the login page. SetMainPage
 * and SetMainPageReporter fill the MainViewModel with menus and data for the active role before
 * making MasterPage the root. All four share one MainViewModel reference and the NetService
 * connectivity check.
 */
using System;
using System.Threading.Tasks;
using App3.Models;
using App3.Pages;
using App3.ViewModels;
using Xamarin.Forms;

namespace App3.Services
{
    /// <summary>
    /// Turns page names into navigation actions and root-page swaps for the session.
    /// </summary>
    public class NavigationService
    {
        DataService dataService;
        NetService netService;
        DialogService dialogService;
        /// <summary>
        /// Starts as the shared instance from GetInstance; Logout points it at a new instance, and
        /// later calls on this service use that one.
        /// </summary>
        MainViewModel mainViewModel;

        public NavigationService()
        {
             dataService = new DataService();
            dialogService = new DialogService();
            netService = new NetService();
            mainViewModel = MainViewModel.GetInstance();
        }

        /// <summary>
        /// Unknown names reach the default branch and do nothing, apart from closing the flyout.
        /// </summary>
        public async Task Navigate(string pageName)
        {
            // Closes the flyout before any branch runs, so picking a menu entry hides the menu
            // even when no page is pushed.
            App.Master.IsPresented = false;

            switch (pageName)
            {
                // Pushes no page and only marks the evaluation type as 1. Whatever screen reads
                // CurrentTypeEvaluation decides what this selection shows.
                case "EvaluationsPage":
                    mainViewModel.CurrentTypeEvaluation = 1;
                    break;

                case "EvaluacolesPage":
                    await App.Navigator.PushAsync(new EvaluacolesPage());
                    break;

                case "SelectTypeEvaluationPage":
                    await App.Navigator.PushAsync(new SelectTypeEvaluationPage());
                    break;
                case "EvaluationMenuPage":
                    await App.Navigator.PushAsync(new EvaluationMenuPage());
                    break;

                case "EvaluacoleMenuPage":
                    await App.Navigator.PushAsync(new EvaluacoleMenuPage());
                    break;

                case "SelectColegioPage":
                    await App.Navigator.PushAsync(new SelectColegioPage());
                    break;

                case "SelectLocationEvaluationPage":
                    await App.Navigator.PushAsync(new SelectLocationEvaluationPage());
                    break;
                case "LocationPage":
                    await App.Navigator.PushAsync(new LocationPage());
                    break;
                case "LocationFieldsPage":
                    await App.Navigator.PushAsync(new LocationFieldsPage());
                    break;
                case "LocationCatastroPage":
                    await App.Navigator.PushAsync(new LocationCatastroPage());
                    break;
                case "EvaluacoleGeneralInfo":
                    await App.Navigator.PushAsync(new EvaluacoleGeneralInfo());
                    break;
                case "EvaluacoleComments":
                    await App.Navigator.PushAsync(new EvaluacoleComments());
                    break;
                case "EvaluacolePabellons":
                    await App.Navigator.PushAsync(new EvaluacolePabellons());
                    break;
                case "EvaluationIdentityPage":
                    await App.Navigator.PushAsync(new EvaluationIdentityPage());
                    break;
                case "BuildingIdentityPage":
                    await App.Navigator.PushAsync(new BuildingIdentityPage());
                    break;
                case "BuildingDescriptionPage":
                    await App.Navigator.PushAsync(new BuildingDescriptionPage());
                    break;
                
                case "ViewDetailEvaluationPage":
                    await App.Navigator.PushAsync(new ViewDetailEvaluationPage());
                    break;
                // Needs a network connection. Offline, the user gets a warning and the navigation
                // stack stays as it is.
                case "ViewPdfEvaluationPage":
                    if (!netService.IsConnected())
                    {
                        await dialogService.ShowMessage("Advertencia", "Para ver el pdf necesita conexión a internet");
                    }
                    else
                    {
                        await App.Navigator.PushAsync(new ViewPdfEvaluationPage());
                    }
                    break;
                case "QuickExternalRiskPage":
                    await App.Navigator.PushAsync(new QuickExternalRiskPage());
                    break;
                case "QuickBuildingDamagePage":
                    await App.Navigator.PushAsync(new QuickBuildingDamagePage());
                    break;
                case "DetailExternalRiskPage":
                    await App.Navigator.PushAsync(new DetailExternalRiskPage());
                    break;
                case "DetailBuildingDamagePage":
                    await App.Navigator.PushAsync(new DetailBuildingDamagePage());
                    break;
                case "BuildingUsabilityPage":
                    await App.Navigator.PushAsync(new BuildingUsabilityPage());
                    break;
                case "RecomendationsPage":
                    await App.Navigator.PushAsync(new RecomendationsPage());
                    break;
               
                case "ResourcesMediaPage":
                    await App.Navigator.PushAsync(new ResourcesMediaPage());
                    break;
                // CurrentEvaluation is dereferenced here, so an evaluation must be selected before
                // this page is asked for. Its media are loaded and initialised with false before
                // the selector page is built, so that page starts on the current data.
                case "MediaSelectorPage":
                    mainViewModel.CurrentEvaluation.LoadMedia();
                    mainViewModel.CurrentEvaluation.InicializarMedios(false);
                    await App.Navigator.PushAsync(new MediaSelectorPage());
                    break;
                // Sets type 2 before pushing, unlike "EvaluationsPage", which sets type 1 and
                // pushes nothing.
                case "HistoryPage":
                    mainViewModel.CurrentTypeEvaluation = 2;
                    await App.Navigator.PushAsync(new HistoryPage());
                    break;
               
                case "SettingsPage":
                    await App.Navigator.PushAsync(new SettingsPage());
                    break;
                case "UserPage":
                    await App.Navigator.PushAsync(new UserPage());
                    break;
                case "ChangePasswordPage":
                    await App.Navigator.PushAsync(new ChangePasswordPage());
                    break;
                case "DataBasePage":
                    await App.Navigator.PushAsync(new DataBasePage());
                    break;
                case "BasesDeDatosPage":
                    await App.Navigator.PushAsync(new BasesDeDatosPage());
                    break;
                case "DocumentationPage":
                    await App.Navigator.PushAsync(new DocumentationPage());
                    break;
                case "HelpConceptsPage":
                    await App.Navigator.PushAsync(new HelpConceptsPage());
                    break;
                case "SelectHelpPage":
                    await App.Navigator.PushAsync(new SelectHelpPage());
                    break;
                case "HelpPage":
                    await App.Navigator.PushAsync(new HelpPage());
                    break;
                case "AboutPage":
                    await App.Navigator.PushAsync(new AboutPage());
                    break;
                // Not awaited because Logout is synchronous. It replaces the root page instead of
                // pushing one.
                case "LogoutPage":
                    Logout();
                    break;
                case "ClosePage":
                    await App.Navigator.PushAsync(new ClosePage());
                    break;
                case "AdminTeamPage":
                    await App.Navigator.PushAsync(new AdminTeamPage());
                    break;
                case "OrganizationsPage":
                    await App.Navigator.PushAsync(new OrganizationsPage());
                    break;
                case "NewOrganizationPage":
                    await App.Navigator.PushAsync(new NewOrganizationPage());
                    break;
                case "GroupsPage":
                    await App.Navigator.PushAsync(new GroupsPage());
                    break;
                case "NewGroupPage":
                    await App.Navigator.PushAsync(new NewGroupPage());
                    break;
                case "UsersPage":
                    await App.Navigator.PushAsync(new UsersPage());
                    break;
                case "NewUserPage":
                    await App.Navigator.PushAsync(new NewUserPage());
                    break;
                // Gated on connectivity in the same way as the PDF view.
                case "GlobalRegistryPage":
                    if (!netService.IsConnected())
                    {
                        await dialogService.ShowMessage("Advertencia", "Para ver el mara de estado de evaluaciones necesita conexión a internet");
                    }
                    else
                    {
                        await App.Navigator.PushAsync(new GlobalRegistryPage());
                    }
                    break;
                case "MyReportsPage":
                    await App.Navigator.PushAsync(new MyReportsPage());
                    break;
                case "EditReportPage":
                    await App.Navigator.PushAsync(new EditReportPage());
                    break;
                case "HistoryReportsPage":
                    await App.Navigator.PushAsync(new HistoryReportsPage());
                    break;
                case "GeolocationMapPage":
                    await App.Navigator.PushAsync(new GeolocationMapPage());
                    break;
                case "IndexPage":
                    await App.Navigator.PushAsync(new IndexPage());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the session and returns to login. Example: with IsRemembered true and a stored
        /// email, the new view model's login form is pre-filled with that email and password. With
        /// IsRemembered false, both fields are set to empty strings.
        /// </summary>
        public void Logout()
        {
            //inicializar la interfaz de Login
            bool remembered = mainViewModel.NewLogin.IsRemembered;
            // The values are read before the field is reassigned, because afterwards only the new
            // instance's NewLogin can be reached through this field.
            string email = mainViewModel.NewLogin.Email;
            string password = mainViewModel.NewLogin.Password;

            mainViewModel = null;
            mainViewModel = new MainViewModel();

            if (!remembered)
            {
                mainViewModel.NewLogin.Email = "";
                mainViewModel.NewLogin.Password = "";
            }
            else
            {
                mainViewModel.NewLogin.Email = email;
                mainViewModel.NewLogin.Password = password;
            }
            // -1 is the role for no logged-in user. It differs from 0, which SetMainPageReporter
            // uses, and from the roles passed to SetMainPage.
            mainViewModel.ActiveRol = -1;
            mainViewModel.UserLoged = null;
            // Clears both menus explicitly, even on a freshly constructed view model.
            mainViewModel.Menu.Clear();
            mainViewModel.AdminTeamMenu.Clear();

            // Setting MainPage replaces the whole root, so the master page and its navigation
            // stack are discarded, not popped.
            Application.Current.MainPage = new LoginPage();
        }

        /// <summary>
        /// Called once the user and role are known. The role is stored before any loader runs, and
        /// all loads finish synchronously before MasterPage is created, so the new root page is
        /// built over a filled view model.
        /// </summary>
        internal void SetMainPage(int activeRol, User currentUser)
        {
            mainViewModel.ActiveRol = activeRol;
            mainViewModel.LoadMenu();
            mainViewModel.LoadEvaluationTypes();
            mainViewModel.LoadMunicipios();
            mainViewModel.LoadIndexMenu();
            // Only role 2 gets the admin team menu and the organization, group and user lists. Any
            // other value skips the whole block.
            if (activeRol == 2)
            {
                mainViewModel.LoadAdminTeamMenu(); 
                mainViewModel.LoadOrganizations();
                mainViewModel.LoadGroups();
                mainViewModel.LoadUsers();
            }
            mainViewModel.LoadBasesDeDatos();
            // The field-help texts come only from the server.
            if (netService.IsConnected())
            {
                mainViewModel.LoadHelpCategories();
            }
            // The user is loaded after the menus and reference data, then the settings and the
            // school evaluation data.
            mainViewModel.LoadUser(currentUser);   
            mainViewModel.LoadSettings();
            mainViewModel.LoadEvaluacoles();
            mainViewModel.LoadEvaluacoleMenu();

            Application.Current.MainPage = new MasterPage();
        }

        /// <summary>
        /// Enters the app as role 0 with no login data, using an empty User. Unlike SetMainPage, it
        /// always loads the admin team menu, loads reports, and skips evaluation types,
        /// municipalities, databases, help, settings and school evaluations.
        /// </summary>
        internal void SetMainPageReporter()
        {
            mainViewModel.ActiveRol = 0;
            mainViewModel.LoadMenu();
            mainViewModel.LoadIndexMenu();
            mainViewModel.LoadAdminTeamMenu();
            
            mainViewModel.LoadReports();
            mainViewModel.LoadUser(new User());


            // Replaces the root page in the same way as SetMainPage, so any earlier navigation
            // stack is discarded.
            Application.Current.MainPage = new MasterPage();
        }
    }
}
