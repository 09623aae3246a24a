/*
 * Central view model holding every list and child view model the pages bind to, filled from a
 * remote API, a local store or fixed in-code entries. Most loaders share one path: when the
 * network service reports a connection they fetch from the API service and write the result
 * through the data service; otherwise they read the data service. They then clear the matching
 * ObservableCollection and refill it with item view models copied field by field. Evaluations and
 * Evaluacoles are kept locally as JSON records flagged Send, and each reload splits them into
 * pending and sent lists. ActiveRol and UserLoged are read by several methods, so they must be set
 * before menus or evaluation lists are built.
 */
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms.Maps;
using App3.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Geolocator;
using Newtonsoft.Json;
using Plugin.DeviceInfo;
using System.Linq;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;

namespace App3.ViewModels
{
    /// <summary>
    /// Shared application state. Constructing it registers the new object as the static instance,
    /// so a second construction replaces what GetInstance returns.
    /// </summary>
    public class MainViewModel
    {
        #region Attributes

        /// <summary>
        /// The four services are created once in the constructor and used by the loaders below.
        /// </summary>
        NavigationService navigationService;
        DataService dataService;
        NetService netService;
        ApiService apiService;

        /// <summary>
        /// Last model lists fetched or read. Each loader overwrites its list and rebuilds the bound
        /// collection from it.
        /// </summary>
        List<Organization> organizations;
        List<BasesDeDato> basesDeDatos;
        /// <summary>
        /// Stored copy read before a refresh so the Downloaded flag kept on the device survives a
        /// new server list.
        /// </summary>
        List<BasesDeDato> basesDeDatosLocal;
        /// <summary>
        /// In this class the bound collections are only created in the constructor and afterwards
        /// cleared and refilled, never reassigned.
        /// </summary>
        public ObservableCollection<MenuItemViewModel> Menu { get; set; }
        public ObservableCollection<MenuIndexItemViewModel> IndexMenu { get; set; }
        public ObservableCollection<MenuIndexItemViewModel> AdminTeamMenu { get; set; }
        public ObservableCollection<TypeEvaluationItemViewModel> TypesEvaluation { get; set; }
        public ObservableCollection<LocationEvaluationItemViewModel> LocationsEvaluation { get; set; }
        public ObservableCollection<SettingItemViewModel> Settings { get; set; }
        public ObservableCollection<HelpItemViewModel> Helps { get; set; }
        public ObservableCollection<EvaluationMenuItemViewModel> EvaluationMenu { get; set; }
        public ObservableCollection<EvaluacoleMenuItemViewModel> EvaluacoleMenu { get; set; }
        public ObservableCollection<ReportItemViewModel> ReportsLocal { get; set; }
        public ObservableCollection<ReportItemViewModel> SendReports { get; set; }
        public ObservableCollection<OrganizationItemViewModel> Organizations { get; set; }
        public ObservableCollection<BasesDeDatoItemViewModel> BasesDeDatos { get; set; }
        public ObservableCollection<HelpCategoryItemViewModel> HelpCategories { get; set; }
        public ObservableCollection<GroupItemViewModel> Groups { get; set; }
        public ObservableCollection<UserItemViewModel> Users { get; set; }
        public ObservableCollection<EvaluationItemViewModel> SendEvaluations { get; set; }
        public ObservableCollection<EvaluationItemViewModel> Evaluations { get; set; }
        public ObservableCollection<EvaluacoleItemViewModel> SendEvaluacoles { get; set; }
        public ObservableCollection<EvaluacoleItemViewModel> Evaluacoles { get; set; }

        /// <summary>
        /// Map pins built by LoadLocalizacions from the stored localizacion table; they are
        /// appended and not cleared there.
        /// </summary>
        public ObservableCollection<Pin> Pins { get; set; }
        public ObservableCollection<LocalizacionViewModel> Localizacions { get; set; }
        public ObservableCollection<MunicipioViewModel> Municipios { get; set; }

        List<Group> groups;
        List<User> users;
        List<Evaluation> evaluations;
        List<Evaluacole> evaluacoles;
        List<Municipio> municipios;

        /// <summary>
        /// Child view models are created once in the constructor. LoadUser replaces UserLoged with
        /// a new object instead of editing the existing one.
        /// </summary>
        public LoginViewModel NewLogin { get; set; }
        public UserViewModel UserLoged { get; set; }
        public MyReportsViewModel MyReports { get; set; }
        public ReportViewModel CurrentReport { get; set; }
        public OrganizationsViewModel MyOrganizations { get; set; }
        public NewOrganizationViewModel NewOrganization { get; set; }
        public GroupsViewModel MyGroups { get; set; }
        public NewGroupViewModel NewGroup { get; set; }
        public UsersViewModel MyUsers { get; set; }
        public NewUserViewModel NewUser { get; set; }
        public EvaluationsViewModel MyEvaluations { get; set; }
        public EvaluacolesViewModel MyEvaluacoles { get; set; }
        public EvaluationMenuViewModel MyEvaluationMenu { get; set; }
        public EvaluacoleMenuViewModel MyEvaluacoleMenu { get; set; }

        public MenuIndexFooterViewModel MenuIndexFooter {get; set;}
        public GeolocationMapViewModel CurrentLocation { get; set; }
        public EvaluationViewModel CurrentEvaluation { get; set; }
        public EvaluacoleViewModel CurrentEvaluacole { get; set; }
        public EvaluationViewModel CurrentSendEvaluation { get; set; }
        public App3.Models.HelpViewModel CurrentHelp { get; set; }
        /// <summary>
        /// Role selector read by LoadUser, LoadMenu and LoadIndexMenu. The constructor does not set
        /// it, so it starts at 0, the citizen-report mode without a user account. Values 1 and 2
        /// get evaluator menus, and 2 adds the user administration entry.
        /// </summary>
        public int ActiveRol { get; set; }
        /// <summary>
        /// Device identifier from the device-info plugin. In role 0 it is shown as the profile
        /// text.
        /// </summary>
        public string IdDevice { get; set; }
        public Map MapReport { get; set; }

        public ListStatusViewModel ListStatus { get; set; }
        public DataBaseViewModel NewDataBase { get; set; }
        /// <summary>
        /// Shared reference set by the constructor and returned by GetInstance.
        /// </summary>
        static MainViewModel instance;

        public int CurrentTypeEvaluation { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// The constructor assigns the static instance before creating anything else. Any child
        /// view model that calls GetInstance while being built here therefore receives this object
        /// rather than starting another construction. It then creates every collection empty, the
        /// child view models, the map and the services, and reads the device id.
        /// </summary>
        public MainViewModel()
        {
            instance = this;

            this.Menu = new ObservableCollection<MenuItemViewModel>();
            this.IndexMenu = new ObservableCollection<MenuIndexItemViewModel>();
            this.AdminTeamMenu = new ObservableCollection<MenuIndexItemViewModel>();
            this.TypesEvaluation = new ObservableCollection<TypeEvaluationItemViewModel>();
            this.LocationsEvaluation = new ObservableCollection<LocationEvaluationItemViewModel>();
            this.Settings = new ObservableCollection<SettingItemViewModel>();
            this.Helps = new ObservableCollection<HelpItemViewModel>();
            this.EvaluationMenu = new ObservableCollection<EvaluationMenuItemViewModel>();
            this.EvaluacoleMenu = new ObservableCollection<EvaluacoleMenuItemViewModel>();
            this.ReportsLocal = new ObservableCollection<ReportItemViewModel>();
            this.SendReports = new ObservableCollection<ReportItemViewModel>();
            this.Organizations = new ObservableCollection<OrganizationItemViewModel>();
            this.BasesDeDatos = new ObservableCollection<BasesDeDatoItemViewModel>();
            this.HelpCategories = new ObservableCollection<HelpCategoryItemViewModel>();
            this.Groups = new ObservableCollection<GroupItemViewModel>();
            this.Users = new ObservableCollection<UserItemViewModel>();
            this.SendEvaluations = new ObservableCollection<EvaluationItemViewModel>();
            this.Evaluations = new ObservableCollection<EvaluationItemViewModel>();
            this.SendEvaluacoles = new ObservableCollection<EvaluacoleItemViewModel>();
            this.Evaluacoles = new ObservableCollection<EvaluacoleItemViewModel>();
            this.Pins = new ObservableCollection<Pin>();
            this.Localizacions = new ObservableCollection<LocalizacionViewModel>();
            this.Municipios = new ObservableCollection<MunicipioViewModel>();

            this.CurrentLocation = new GeolocationMapViewModel();
            this.NewLogin = new LoginViewModel();
            this.UserLoged = new UserViewModel();
            this.MyOrganizations = new OrganizationsViewModel();
            this.NewOrganization = new NewOrganizationViewModel();
            this.MyGroups = new GroupsViewModel();
            this.NewGroup = new NewGroupViewModel();
            this.MyUsers = new UsersViewModel();
            this.NewUser = new NewUserViewModel();
            this.MyEvaluations = new EvaluationsViewModel();
            this.MyEvaluacoles = new EvaluacolesViewModel();
            this.MyEvaluationMenu = new EvaluationMenuViewModel();
            this.MyEvaluacoleMenu = new EvaluacoleMenuViewModel();
            this.MenuIndexFooter = new MenuIndexFooterViewModel();
            this.MyReports = new MyReportsViewModel();
            this.CurrentReport = new ReportViewModel();
            this.CurrentEvaluation = new EvaluationViewModel();
            this.CurrentEvaluacole = new EvaluacoleViewModel();
            this.CurrentSendEvaluation = new EvaluationViewModel();
            this.CurrentHelp = new App3.Models.HelpViewModel();
            this.MapReport = new Map();
            this.ListStatus = new ListStatusViewModel();
            this.NewDataBase = new DataBaseViewModel();

            this.navigationService = new NavigationService();
            this.dataService = new DataService();
            this.apiService = new ApiService();
            this.netService = new NetService();
            // The device id is read once, at construction, and kept for the lifetime of the
            // object.
            this.IdDevice = CrossDeviceInfo.Current.Id;
            CurrentTypeEvaluation = 0;
        }

        #endregion

        #region Singleton
        /// <summary>
        /// Creates the shared object lazily only when none exists. Otherwise it returns whichever
        /// MainViewModel was constructed last.
        /// </summary>
        public static MainViewModel GetInstance()
        {
            if (instance == null)
            {
                instance = new MainViewModel();
            }
            return instance;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Resets every section of CurrentSendEvaluation to a new empty model object and drops
        /// whatever the previous evaluation held there. Each section is then non-null before pages
        /// write into it.
        /// </summary>
        public void InicializeCurrentSendEvaluation()
        {
            this.CurrentSendEvaluation.Evaluador = new User();
            this.CurrentSendEvaluation.Grupo = new Group();
            this.CurrentSendEvaluation.Edificio = new Edificio();
            this.CurrentSendEvaluation.DetalleEvaluation = new Detalleevaluation();
            this.CurrentSendEvaluation.RRiesgoExterno = new Rrisesgoexterno();
            this.CurrentSendEvaluation.RDanoEdificio = new Rdanoedificio();
            this.CurrentSendEvaluation.DRiesgoExterno = new Driesgoexterno();
            this.CurrentSendEvaluation.DDanosEdificio = new Ddanosedificio();
            this.CurrentSendEvaluation.Usabilidad = new Usabilidad();
            this.CurrentSendEvaluation.Recomendaciones = new Recomendaciones();
        }

        /// <summary>
        /// Online, the stored organizations are replaced with the API result; offline, the stored
        /// list is used. Being async void, the method cannot be awaited by its caller.
        /// Organizations is refilled only after the API call completes, and exceptions are not
        /// returned to the caller.
        /// </summary>
        public async void LoadOrganizations()
        {
            // The connection check picks the source: only the API result is saved back, and the
            // offline path never writes.
            if (this.netService.IsConnected())
            {
                organizations = await this.apiService.GetOrganizations();
                this.dataService.SaveOrganizations(organizations);
            }
            else
            {
                organizations = this.dataService.GetOrganizations();
            }

            // Clearing before the refill keeps repeated calls from duplicating entries.
            Organizations.Clear();
            foreach (var organization in organizations)
            {
                Organizations.Add(new OrganizationItemViewModel
                {
                    Id = organization.Id,
                    Name = organization.Name,
                    Email = organization.Email,
                    Phone = organization.Phone,
                    Website = organization.Website,
                    Assigned_to = organization.Assigned_to,
                    Address = organization.Address,
                    City = organization.City,
                    Description = organization.Description
                });
            }
        }

        /// <summary>
        /// The server list decides which databases are shown, but the Downloaded flag is device
        /// state. That flag is therefore copied from the stored copy by matching Id before the
        /// merged list is saved. Example: the server returns ids 3 and 5 and the device holds id 3
        /// with Downloaded true. The saved list then marks 3 as downloaded, while 5 keeps the value
        /// the server sent.
        /// </summary>
        public async void LoadBasesDeDatos()
        {

            
            if (this.netService.IsConnected())
            {
                basesDeDatosLocal = dataService.GetBasesDeDatos();
                // With nothing stored there are no device flags to keep, so the server list is
                // saved unchanged.
                if (basesDeDatosLocal == null)
                {
                    basesDeDatos = await this.apiService.GetBasesDeDatos();
                    dataService.SaveBasesDeDatos(basesDeDatos);
                }
                else
                {
                    basesDeDatos= await this.apiService.GetBasesDeDatos();
                   
                    // Every server entry is compared with every stored entry, so the work grows as
                    // server count times stored count. A server entry with no stored match keeps
                    // its own Downloaded value.
                    for(int i = 0; i < basesDeDatos.Count; i++)
                    {
                        foreach (var basedato in basesDeDatosLocal)
                        {
                            if (basesDeDatos[i].Id == basedato.Id)
                            {
                                basesDeDatos[i].Downloaded = basedato.Downloaded;
                            }
                        }
                    }
                    dataService.SaveBasesDeDatos(basesDeDatos);
                }
            }
            else
            {
                // Offline with nothing stored, the method falls back to an empty list, so the
                // bound collection is simply cleared instead of the loop failing on null.
                basesDeDatos = dataService.GetBasesDeDatos() ?? new List<BasesDeDato>();
            }


            BasesDeDatos.Clear();
            foreach (var basededato in basesDeDatos)
            {
                // NoPartes, Downloadable and Downloaded are copied so each item view model can
                // compute its own progress.
                BasesDeDatos.Add(new BasesDeDatoItemViewModel
                {
                    Id = basededato.Id,
                    Nombre = basededato.Nombre,
                    Descripcion = basededato.Descripcion,
                    Informacion = basededato.Informacion,
                    NoPartes=basededato.NoPartes,
                    Downloadable = basededato.Downloadable,
                    Downloaded = basededato.Downloaded
                });
            }

            // Progress bars are computed only after every item is in the collection, each through
            // its own UpdateBarPercent.
            foreach (var basededato in BasesDeDatos)
            {
                 basededato.UpdateBarPercent();
            }
        }

        /// <summary>
        /// Recomputes the progress bar of every listed database without reloading the list from
        /// either source.
        /// </summary>
        public void ActualizarBarPercents()
        {
            foreach(BasesDeDatoItemViewModel basededato in BasesDeDatos)
            {
                basededato.UpdateBarPercent();
            }
        }

        /// <summary>
        /// Finds the listed item by Id and lets that item view model run its own download. First
        /// throws InvalidOperationException when no listed item has the Id, so the id must come
        /// from the current BasesDeDatos.
        /// </summary>
        public void DownloadBaseDato(int idCurrentItemDB)
        {
            BasesDeDatoItemViewModel itemFind = BasesDeDatos.First(item => item.Id == idCurrentItemDB);

            itemFind.DownloadDB();
        }

        /// <summary>
        /// Same online/offline pattern as LoadOrganizations: online, the API result replaces the
        /// stored groups; offline, the stored list is shown.
        /// </summary>
        public async void LoadGroups()
        {
            if (this.netService.IsConnected())
            {
                groups = await this.apiService.GetGroups();
                this.dataService.SaveGroups(groups);
            }
            else
            {
                groups = this.dataService.GetGroups();
            }

            Groups.Clear();
            foreach (var group in groups)
            {
                Groups.Add(new GroupItemViewModel
                {
                    Id = group.Id,
                    Name = group.Name,
                    Organization_id = group.Organization_id,
                    Responsable_id = group.Responsable_id,
                    Organization = group.Organization,
                    Responsable = group.Responsable
                });
            }
        }

        /// <summary>
        /// Builds a new Group from the listed GroupItemViewModel with the given Id. The loop does
        /// not stop at a match, so with repeated Ids the last match wins. With no match the result
        /// is a fresh Group with default values, never null. Only what LoadGroups last put in
        /// Groups is searched.
        /// </summary>
        public Group GetGroupById(int idGroup)
        {
            Group group = new Group();

            foreach (var groupVM in Groups)
            {
                if (idGroup == groupVM.Id)
                {
                    group.Id = groupVM.Id;
                    group.Name = groupVM.Name;
                    group.Organization = groupVM.Organization;
                    group.Organization_id = groupVM.Organization_id;
                    group.Responsable = groupVM.Responsable;
                    group.Responsable_id = groupVM.Responsable_id;
                }
            }

            return group;
        }

        /// <summary>
        /// Runs only when the login options report the database as uploaded (IsUploadDB). It reads
        /// every stored localizacion but turns only every thousandth one into a map pin. Example:
        /// 2,500 records give pins for positions 0, 1000 and 2000, three pins in all.
        /// </summary>
        public void LoadLocalizacions()
        {
            if (this.NewLogin.CurrentOptions.IsUploadDB)
            {
                List<Localizacion> localizaciones = this.dataService.GetLocalizacions();
                // The counter starts at 0, so the first record is always pinned.
                int i = 0;
                foreach (Localizacion localizacion in localizaciones)
                {
                    if (i%1000 == 0)
                    {
                        double gpsx = Convert.ToDouble(localizacion.GpsX);
                        double gpsy = Convert.ToDouble(localizacion.GpsY);
                        // The pin label is the catastral id and the municipio id is shown as the
                        // pin address. The coordinates come from the stored GpsX and GpsY values
                        // converted to double.
                        this.Pins.Add(new Pin { Position = new Position(gpsx, gpsy), Label = localizacion.IdCatastral, Address = localizacion.Municipio_id.ToString() });
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Same online/offline pattern, but the online result is written through InsertUsers.
        /// Unlike the other loaders, a null list from either source is not enumerated and Users is
        /// left empty.
        /// </summary>
        public async void LoadUsers()
        {
            if (this.netService.IsConnected())
            {
                users = await this.apiService.GetUsers();
                this.dataService.InsertUsers(users);
            }
            else
            {
                users = this.dataService.GetUsers();
            }

            Users.Clear();
            if (users != null)
            {
                foreach (var user in users)
                {
                    Users.Add(new UserItemViewModel
                    {
                        Id = user.Id,
                        Name = user.Name,
                        Email = user.Email,
                        Type = user.Type,
                        GrupoActivo_id = user.GrupoActivo_id,
                        GrupoActivo = user.GrupoActivo
                    });
                }
            }
        }

        /// <summary>
        /// Replaces UserLoged with a new view model. In role 0 the passed user is never read, so it
        /// may be null; the profile then shows a citizen-report title and the device id, with group
        /// and organization hidden. In any other role every field, including the password, is
        /// copied from currentUser, which must then be non-null.
        /// </summary>
        public void LoadUser(User currentUser)
        {
            this.UserLoged = new UserViewModel();

            if (ActiveRol == 0)
            {
                UserLoged.Name = "Reporte cuidadano";
                UserLoged.Type = "Id dispositivo:\n" + IdDevice;
                UserLoged.IsVisibleGrupoActivo = false;
                UserLoged.IsVisibleOrganizacion = false;
            }
            else
            {
                UserLoged.Id = currentUser.Id;
                UserLoged.Name = currentUser.Name;
                UserLoged.Type = currentUser.Type;
                UserLoged.Email = currentUser.Email;
                UserLoged.GrupoActivo_id = currentUser.GrupoActivo_id;
                UserLoged.GrupoActivo = currentUser.GrupoActivo;
                UserLoged.Password = currentUser.Password;
                UserLoged.IsVisibleGrupoActivo = true;
                UserLoged.IsVisibleOrganizacion = true;
            }
        }

        /// <summary>
        /// Syncs the signed-in user's Evaluacoles. Stored JSON records are read first. When online,
        /// each server record whose Id matches no stored IdGlobal is inserted locally as already
        /// sent, with ImgGlobal set. The store is then read again and each record goes to
        /// Evaluacoles when not sent or to SendEvaluacoles when sent. UserLoged.Id selects both the
        /// stored and the server records, so LoadUser must run first.
        /// </summary>
        public async void LoadEvaluacoles()
        {
            List<EvaluacoleJson> evaluacolesjson = this.dataService.GetEvaluacolesJson(this.UserLoged.Id);

            if (this.netService.IsConnected())
            {
                // The server is queried with the user id as text; a null reply skips the merge,
                // and the lists still come from the store.
                evaluacoles = await this.apiService.GetEvaluacoles(this.UserLoged.Id.ToString());

                if (evaluacoles != null)
                {
                    foreach (var evaluacole in evaluacoles)
                    {                     
                            if (evaluacoles != null)
                            {
                                // A server record counts as present when any stored record has an
                                // IdGlobal equal to its Id. The comparison uses only the records
                                // read before the fetch.
                                bool exist = false;
                                foreach(var item in evaluacolesjson)
                                {
                                    if(item.IdGlobal == evaluacole.Id)
                                    {
                                        exist = true;
                                    }
                                }

                                if (!exist)
                                {
                                    EvaluacoleJson evaluacoleJson = new EvaluacoleJson
                                    {
                                        IdGlobal = evaluacole.Id,
                                        IdUser = this.UserLoged.Id,
                                        Send = true,
                                        ImgGlobal = true,
                                        Json = JsonConvert.SerializeObject(evaluacole)
                                    };
                                    
                                    // The local id is known only after the insert. Result blocks
                                    // until the insert task finishes, and its value, converted to
                                    // int, becomes IdLocal.
                                    evaluacole.IdLocal = Convert.ToInt32(this.dataService.InsertLocalEvaluacole(evaluacoleJson).Result);

                                    // Serializing again once IdLocal is set makes the stored JSON
                                    // carry its own local id. The update writes that JSON over the
                                    // row just inserted.
                                    evaluacoleJson.Json = JsonConvert.SerializeObject(evaluacole);

                                    this.dataService.UpdateLocalEvaluacole(evaluacoleJson);
                                }
                            }
                        }                    
                   
                }
            }

            // Reading the store again brings in the records inserted above; offline it simply
            // shows what is stored.
            evaluacolesjson = this.dataService.GetEvaluacolesJson(this.UserLoged.Id);

            Evaluacoles.Clear();
            SendEvaluacoles.Clear();

            // carga evaluaciones de la base de datos local
            if (evaluacolesjson.Count != 0)
            {
                foreach (EvaluacoleJson evaluacoleJson in evaluacolesjson)
                {
                    // Only Codigome is taken from the JSON. The list item's Id is the local record
                    // id, and IdGlobal is the server id kept on the record.
                    Evaluacole evaluacole = JsonConvert.DeserializeObject<Evaluacole>(evaluacoleJson.Json);

                    if (!evaluacoleJson.Send )
                    {
                        Evaluacoles.Add(new EvaluacoleItemViewModel
                        {
                            Id = evaluacoleJson.Id,
                            Codigome = evaluacole.Codigome,
                            IdGlobal = evaluacoleJson.IdGlobal
                        });
                    }
                    else
                    {
                        SendEvaluacoles.Add(new EvaluacoleItemViewModel
                        {
                            Id = evaluacoleJson.Id,
                            Codigome = evaluacole.Codigome,
                            IdGlobal = evaluacoleJson.IdGlobal
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same sync as LoadEvaluacoles, applied to Evaluations. Server evaluations missing locally
        /// are inserted as sent with their local id written back into the JSON. The store is then
        /// read again and split by Send into Evaluations and SendEvaluations. UserLoged must
        /// already hold the signed-in user.
        /// </summary>
        public async void LoadEvaluations()
        {
            List<EvaluationJson> evaluacionesjson = this.dataService.GetEvaluationsJson(this.UserLoged.Id);

            if (this.netService.IsConnected())
            {
                evaluations = await this.apiService.GetEvaluations(this.UserLoged.Id.ToString());

                if (evaluations != null)
                {                    
                    foreach (var evaluation in evaluations)
                    {
                        if (evaluations!=null)
                        {
                            // Presence is again judged by IdGlobal against the records read before
                            // the fetch.
                            bool exist = false;
                            foreach (var item in evaluacionesjson)
                            {
                                if (item.IdGlobal == evaluation.Id)
                                {
                                    exist = true;
                                }
                            }

                            if (!exist)
                            {
                                EvaluationJson evaluationJson = new EvaluationJson
                                {
                                    IdGlobal = evaluation.Id,
                                    IdUser = this.UserLoged.Id,
                                    Send = true,
                                    ImgGlobal = true,
                                    Json = JsonConvert.SerializeObject(evaluation)
                                };

                                // Result blocks until the insert task finishes, so IdLocal is set
                                // before the JSON is serialized a second time.
                                evaluation.IdLocal = Convert.ToInt32(this.dataService.InsertLocalEvaluation(evaluationJson).Result);

                                evaluationJson.Json = JsonConvert.SerializeObject(evaluation);

                                this.dataService.UpdateLocalEvaluation(evaluationJson);
                            }
                        }                       
                  }
                }
            }

            // Reading again after the merge shows server records that were just inserted, in the
            // sent list.
            evaluacionesjson = this.dataService.GetEvaluationsJson(this.UserLoged.Id);

            Evaluations.Clear();
            SendEvaluations.Clear();

            // carga evaluaciones de la base de datos local
            if (evaluacionesjson.Count != 0)
            {
                foreach (EvaluationJson evaluationJson in evaluacionesjson)
                {
                    Evaluation evaluation = JsonConvert.DeserializeObject<Evaluation>(evaluationJson.Json);
                    string tipoEvaluacion = "";

                    // TipoEvaluacion_id 1 is shown as "Rápida"; any other value, including 2, is
                    // shown as "Detallada".
                    if (evaluation.TipoEvaluacion_id == 1)
                    {
                        tipoEvaluacion = "Rápida";
                    }
                    else
                    {
                        tipoEvaluacion = "Detallada";
                    }


                    // Both branches read Usabilidad from the deserialized evaluation, so every
                    // stored JSON record needs that section present.
                    if (!evaluationJson.Send )
                    {
                        Evaluations.Add(new EvaluationItemViewModel
                        {
                            Id = evaluationJson.Id,
                            DanoObservadoUser = evaluation.Usabilidad.DanoObservadoUser,
                            Fecha = evaluation.FechaInspeccion.ToString(),
                            Identificador = evaluation.Identificador,
                            IdGlobal = evaluationJson.IdGlobal,
                            TipoEvaluacion = tipoEvaluacion
                        });
                    }
                    else
                    {
                        SendEvaluations.Add(new EvaluationItemViewModel
                        {
                            Id = evaluationJson.Id,
                            DanoObservadoUser = evaluation.Usabilidad.DanoObservadoUser,
                            Fecha = evaluation.FechaInspeccion.ToString(),
                            Identificador = evaluation.Identificador,
                            IdGlobal = evaluationJson.IdGlobal,
                            TipoEvaluacion = tipoEvaluacion
                        });
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Always calls the API, with no offline fallback and no local save. Each category keeps
        /// the Helps list it arrived with.
        /// </summary>
        public async void LoadHelpCategories()
        {
            List<HelpCategory> helpCategories = await this.apiService.GetHelpCategories();

            this.HelpCategories.Clear();
            foreach (var helpCategory in helpCategories)
            {
                HelpCategories.Add(new HelpCategoryItemViewModel
                {
                    Id = helpCategory.Id,
                    Title = helpCategory.Title,
                    Description = helpCategory.Description,
                    Helps = helpCategory.Helps
                });
            }
        }

        /// <summary>
        /// Reads reports only from the local store; there is no API call and nothing is awaited.
        /// Each record's JSON is deserialized and placed in ReportsLocal or SendReports according
        /// to its Send flag. Both lists are cleared first, so reports removed from the store
        /// disappear from the screen.
        /// </summary>
        public void LoadReports()
        {
            this.ReportsLocal.Clear();
            this.SendReports.Clear();

            List<ReporteJson> reports = dataService.GetLocalReportsJson();

            foreach (ReporteJson reporte in reports)
            {
                Reporte currentReporte = JsonConvert.DeserializeObject<Reporte>(reporte.Json);

                // Unsent reports keep their local id. Sent reports, below, keep it too and carry
                // the server Id as Id.
                if (!reporte.Send)
                {
                    this.ReportsLocal.Add(new ReportItemViewModel()
                    {
                        IdLocal = currentReporte.IdLocal,
                        Identificador = currentReporte.Identificador,
                        CoordenadaX = currentReporte.CoordenadaX,
                        CoordenadaY = currentReporte.CoordenadaY,
                        Direccion = currentReporte.Direccion,
                        NombreRemitente = currentReporte.NombreRemitente,
                        EmailRemitente = currentReporte.EmailRemitente,
                        TelefonoRemitente = currentReporte.TelefonoRemitente,
                        FechaReporte = currentReporte.FechaReporte,
                        Comentarios = currentReporte.Comentarios,
                        UrlImg1 = currentReporte.UrlImg1,
                        UrlImg2 = currentReporte.UrlImg2,
                        UrlImg3 = currentReporte.UrlImg3,
                        UrlImg4 = currentReporte.UrlImg4,
                        UrlImg5 = currentReporte.UrlImg5
                    });
                }
                else
                {
                    this.SendReports.Add(new ReportItemViewModel()
                    {
                        Id = currentReporte.Id,
                        IdLocal = currentReporte.IdLocal,
                        Identificador = currentReporte.Identificador,
                        CoordenadaX = currentReporte.CoordenadaX,
                        CoordenadaY = currentReporte.CoordenadaY,
                        Direccion = currentReporte.Direccion,
                        NombreRemitente = currentReporte.NombreRemitente,
                        EmailRemitente = currentReporte.EmailRemitente,
                        TelefonoRemitente = currentReporte.TelefonoRemitente,
                        FechaReporte = currentReporte.FechaReporte,
                        Comentarios = currentReporte.Comentarios,
                        UrlImg1 = currentReporte.UrlImg1,
                        UrlImg2 = currentReporte.UrlImg2,
                        UrlImg3 = currentReporte.UrlImg3,
                        UrlImg4 = currentReporte.UrlImg4,
                        UrlImg5 = currentReporte.UrlImg5
                    });
                }
            }
        }

        /// <summary>
        /// Downloads the municipio list from the server at most once: only when online and
        /// IsUploadMunicipios is still false. Otherwise, online or not, it reads the stored list.
        /// Each item gets Index as its 0-based position: index starts at -1 and is raised before
        /// use, so the first municipio gets 0 and the third gets 2.
        /// </summary>
        public async void LoadMunicipios()
        {
            int index = -1;
            bool downloaded = false;

            if (this.netService.IsConnected()){
             
                // Once the flag is true, even a connected device keeps using the stored list and
                // does not fetch a newer one.
                if (!this.NewLogin.CurrentOptions.IsUploadMunicipios)
                {
                    municipios = await this.apiService.GetMunicipios();
                    this.dataService.InsertMunicipios(municipios);
                    downloaded = true;
                }
                else
                {
                    municipios = this.dataService.GetMunicipios();
                }                
            }            
            else
            {
                municipios = this.dataService.GetMunicipios();
            }

            Municipios.Clear();
            foreach (var municipio in municipios)
            {
                // Index matches the item's position in Municipios because items are added in the
                // same order they are counted.
                index = index + 1;
                Municipios.Add(new MunicipioViewModel
                {
                    Id = municipio.Id,
                    Nombre = municipio.Nombre,
                    Index = index
                });
            }

            // The option is persisted, so the single-download rule also holds across app restarts.
            // It is set only after the list was downloaded from the server.
            if (downloaded)
            {
                this.NewLogin.CurrentOptions.IsUploadMunicipios = true;
                this.dataService.InsertOptions(this.NewLogin.CurrentOptions);
            }
        }

        /// <summary>
        /// Returns a copy of the first listed municipio with that Id, so changing the result does
        /// not touch Municipios. Returns null when nothing matches, unlike GetGroupById, which
        /// never returns null. Only what LoadMunicipios last loaded is searched.
        /// </summary>
        public MunicipioViewModel GetMunicipioViewModel(int id)
        {
            MunicipioViewModel municipio = new MunicipioViewModel();
            foreach (MunicipioViewModel item in this.Municipios)
            {
                if (item.Id == id)
                {
                    municipio.Id = item.Id;
                    municipio.Nombre = item.Nombre;
                    municipio.Index = item.Index;
                    return municipio;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the side menu for ActiveRol. Each branch clears the menu itself, so a role other
        /// than 0, 1 or 2 leaves the previous menu unchanged. Role 0 lists reports, help and a
        /// LogoutPage entry titled for signing in. Role 1 lists Evaluacoles, settings,
        /// documentation, help and signing out. Role 2 adds the user administration page after
        /// Evaluacoles.
        /// </summary>
        public void LoadMenu()
        {
            if (ActiveRol == 0)
            {
                this.Menu.Clear();
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_evaluaciones.png",
                    PageName = "MyReportsPage",
                    Title = "Mis Reportes",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_ayuda.png",
                    PageName = "SelectHelpPage",
                    Title = "Ayuda",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_salir.png",
                    PageName = "LogoutPage",
                    Title = "Iniciar sesión",
                });
            }else if (ActiveRol==1)
            {
                this.Menu.Clear();
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_evaluaciones.png",
                    PageName = "EvaluacolesPage",
                    Title = "Mis Evaluaciones",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_configuracion.png",
                    PageName = "SettingsPage",
                    Title = "Configuración",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_documentation.png",
                    PageName = "HelpConceptsPage",
                    Title = "Documentación",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_ayuda.png",
                    PageName = "SelectHelpPage",
                    Title = "Ayuda",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_salir.png",
                    PageName = "LogoutPage",
                    Title = "Cerrar Sesión",
                });
            }else if (ActiveRol == 2)
            {
                this.Menu.Clear();
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_evaluaciones.png",
                    PageName = "EvaluacolesPage",
                    Title = "Mis Evaluaciones",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_users.png",
                    PageName = "AdminTeamPage",
                    Title = "Administrador Usuarios",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_configuracion.png",
                    PageName = "SettingsPage",
                    Title = "Configuración",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_documentation.png",
                    PageName = "HelpConceptsPage",
                    Title = "Documentación",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_ayuda.png",
                    PageName = "SelectHelpPage",
                    Title = "Ayuda",
                });
                this.Menu.Add(new MenuItemViewModel
                {
                    Icon = "ic_action_salir.png",
                    PageName = "LogoutPage",
                    Title = "Cerrar Sesión",
                });
            }    
        }

        /// <summary>
        /// Three fixed entries for organizations, groups and users, each opening its page by
        /// PageName. This method does not check ActiveRol.
        /// </summary>
        public void LoadAdminTeamMenu()
        {
            this.AdminTeamMenu.Clear();
            this.AdminTeamMenu.Add(new MenuIndexItemViewModel
            {
                DisplayTitle = "Organizaciones",
                DisplayNumber = "!",
                DisplayText = "Adicione instituciones no registradas",
                PageName = "OrganizationsPage"
            });
            this.AdminTeamMenu.Add(new MenuIndexItemViewModel
            {
                DisplayTitle = "Grupos",
                DisplayNumber = "!",
                DisplayText = "Acá podrá crear instituciones",
                PageName = "GroupsPage"
            });
            this.AdminTeamMenu.Add(new MenuIndexItemViewModel
            {
                DisplayTitle = "Usuarios",
                DisplayNumber = "!",
                DisplayText = "Cree evaluadores o administradores asignados a grupos e instituciones",
                PageName = "UsersPage"
            });
        }

        /// <summary>
        /// Clears once up front. Role 0 then gets only the reports entry and returns early; every
        /// other ActiveRol value gets the Evaluacoles and documentation entries.
        /// </summary>
        public void LoadIndexMenu()
        {
            this.IndexMenu.Clear();

            if (ActiveRol == 0)
            {
                this.IndexMenu.Add(new MenuIndexItemViewModel
                {
                    DisplayTitle = "Mis Reportes",
                    DisplayNumber = "!",
                    DisplayText = "Reportes en proceso",
                    PageName = "MyReportsPage"
                });
                return;
            }

            this.IndexMenu.Add(new MenuIndexItemViewModel
            {
                DisplayTitle = "Mis Evaluaciones",
                DisplayNumber = "!",
                DisplayText = "Evaluaciones en proceso",
                PageName = "EvaluacolesPage"
            });
            this.IndexMenu.Add(new MenuIndexItemViewModel
            {
                DisplayTitle = "Documentación",
                DisplayNumber = "!",
                DisplayText = "Revise el documento de conceptos",
                PageName = "HelpConceptsPage"
            });
        }
        
        /// <summary>
        /// Builds the ordered step list of an evaluation form, with every step starting at Status 0
        /// and Active false. Types 1 and 2 insert steps 4 and 5 pointing to the quick or the
        /// detailed pages. Any other value omits both steps, giving seven entries instead of nine.
        /// The two type checks are separate ifs, but one value cannot match both.
        /// </summary>
        public void LoadEvaluationMenu(int evaluation_type)
        {
            this.EvaluationMenu.Clear();

            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "Localización",
                PageName = "SelectLocationEvaluationPage",
                Status = 0,
                Active = false
            });

            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "1. Identificación de la evaluación",
                PageName = "EvaluationIdentityPage",
                Status = 0,
                Active = false
            });
            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "2. Identificación del edificio",
                PageName = "BuildingIdentityPage",
                Status = 0,
                Active = false
            });
            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "3. Descripción del edificio",
                PageName = "BuildingDescriptionPage",
                Status = 0,
                Active = false
            });
            // Type 1 routes steps 4 and 5 to the quick risk and damage pages; type 2, below, uses
            // the detailed ones.
            if (evaluation_type == 1)
            {
                this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
                {
                    Icon = "ic_checkbox.png",
                    Title = "4. Evaluación de riesgos externos",
                    PageName = "QuickExternalRiskPage",
                    Status = 0,
                    Active = false
                });
                this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
                {
                    Icon = "ic_checkbox.png",
                    Title = "5. Evaluación de daños en el edificio",
                    PageName = "QuickBuildingDamagePage",
                    Status = 0,
                    Active = false
                });
            }if (evaluation_type ==2)
            {
                this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
                {
                    Icon = "ic_checkbox.png",
                    Title = "4. Evaluación de riesgos externos",
                    PageName = "DetailExternalRiskPage",
                    Status = 0,
                    Active = false
                });
                this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
                {
                    Icon = "ic_checkbox.png",
                    Title = "5. Evaluación de daños en el edificios",
                    PageName = "DetailBuildingDamagePage",
                    Status = 0,
                    Active = false
                });
            }

            // The remaining steps are the same for every type and always follow the type-specific
            // ones.
            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "6. Habitabilidad del edificio",
                PageName = "BuildingUsabilityPage",
                Status = 0,
                Active = false
            });
            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "7. Acciones recomendadas y medidas de seguridad",
                PageName = "RecomendationsPage",
                Status = 0,
                Active = false
            });
            this.EvaluationMenu.Add(new EvaluationMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "Fotografías y otros recursos",
                PageName = "ResourcesMediaPage",
                Status = 0,
                Active = false
            });
        }

        /// <summary>
        /// Five fixed steps, all starting at Status 0 and Active false. The last one opens
        /// ResourcesMediaPage, the same page as the final evaluation step.
        /// </summary>
        public void LoadEvaluacoleMenu()
        {
            this.EvaluacoleMenu.Clear();

            this.EvaluacoleMenu.Add(new EvaluacoleMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "1. Seleccionar colegio",
                PageName = "SelectColegioPage",
                Status = 0,
                Active = false
            });

            this.EvaluacoleMenu.Add(new EvaluacoleMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "2. Información general",
                PageName = "EvaluacoleGeneralInfo",
                Status = 0,
                Active = false
            });

            this.EvaluacoleMenu.Add(new EvaluacoleMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "3. Comentarios generales",
                PageName = "EvaluacoleComments",
                Status = 0,
                Active = false
            });

            

            this.EvaluacoleMenu.Add(new EvaluacoleMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "4. Pabellones",
                PageName = "EvaluacolePabellons",
                Status = 0,
                Active = false
            });
            
            this.EvaluacoleMenu.Add(new EvaluacoleMenuItemViewModel
            {
                Icon = "ic_checkbox.png",
                Title = "5. Fotografías y otros recursos",
                PageName = "ResourcesMediaPage",
                Status = 0,
                Active = false
            });
        }

        /// <summary>
        /// Two fixed types: Id 1 is named "Rápida" and Id 2 "Detallada", the labels LoadEvaluations
        /// gives to TipoEvaluacion_id 1 and to other values. LoadEvaluationMenu likewise uses quick
        /// pages for 1 and detailed pages for 2.
        /// </summary>
        public void LoadEvaluationTypes()
        {
            this.TypesEvaluation.Clear();
            this.TypesEvaluation.Add(new TypeEvaluationItemViewModel
            {
                Id = 1,
                Nombre = "Rápida",
                Descripcion = "Cree una evaluación respondiendo preguntas básicas"
            });
            this.TypesEvaluation.Add(new TypeEvaluationItemViewModel
            {
                Id = 2,
                Nombre = "Detallada",
                Descripcion = "Cree una evaluación respondiendo preguntas detalladas"
            });
        }

        /// <summary>
        /// Four fixed ways to set an evaluation's location, Ids 1 to 4: manual entry, catastral id
        /// search, catastral map and a free map point.
        /// </summary>
        public void LoadEvaluationLocations()
        {
            this.LocationsEvaluation.Clear();
            this.LocationsEvaluation.Add(new LocationEvaluationItemViewModel
            {
                Id = 1,
                Nombre = "Registro de datos manual",
                Descripcion = "Ingrese los datos de la ubicación manualmente"
            });
            this.LocationsEvaluation.Add(new LocationEvaluationItemViewModel
            {
                Id = 2,
                Nombre = "Identificación catastral",
                Descripcion = "Busque y seleccione un edificio desde la base de datos"
            });

            this.LocationsEvaluation.Add(new LocationEvaluationItemViewModel
            {
                Id = 3,
                Nombre = "Mapa catastral",
                Descripcion = "Seleccione un edificio desde el mapa"
            });

            this.LocationsEvaluation.Add(new LocationEvaluationItemViewModel
            {
                Id = 4,
                Nombre = "Geolocalización",
                Descripcion = "Seleccione cualquier punto en el mapa"
            });
        }

        /// <summary>
        /// Two fixed settings entries: the account page and the page listing downloadable
        /// databases, which LoadBasesDeDatos fills.
        /// </summary>
        public void LoadSettings()
        {
            this.Settings.Clear();
            this.Settings.Add(new SettingItemViewModel
            {
                Nombre = "Mi cuenta",
                Descripcion = "Ajuste y verifiques los datos de su cuenta",
                PageName = "UserPage"
            });
            this.Settings.Add(new SettingItemViewModel
            {
                Nombre = "Bases de datos",
                Descripcion = "Descargue las base de datos disponibles",
                PageName = "BasesDeDatosPage"
            });
        }

        /// <summary>
        /// Two fixed help entries, the usage document and the about page, each opened by PageName.
        /// </summary>
        public void LoadHelps()
        {
            this.Helps.Clear();
            this.Helps.Add(new HelpItemViewModel
            {
                Nombre = "Ayuda",
                Descripcion = "Visualice el documento de uso del app",
                PageName = "HelpPage"
            });
            this.Helps.Add(new HelpItemViewModel
            {
                Nombre = "Acerca de SISVAPP",
                Descripcion = "Conozca el proyecto y el equipo de producción",
                PageName = "AboutPage"
            });
        }
        #endregion
    }
}
