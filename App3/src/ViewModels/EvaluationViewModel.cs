/*
 * Extends the Evaluation model with the state its step pages bind to: a check command and a
 * validated flag per step, four fixed photo slots and the local photo paths.
 * InicializeNewEvaluation sets up a new evaluation. InicializarSaved loads a stored one: it
 * deserializes the saved JSON, replaces missing sections with empty objects and refills the photo
 * slots. LoadSelected copies slot paths into LocalMedios and InicializarMedios copies them back.
 * GetEvaluation produces a plain Evaluation from the current values.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using App3.Models;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// One building evaluation, quick or detailed, as its step pages fill it. Each step's check
    /// command validates the step and marks it, and EvaluationMenuViewModel sends the evaluation
    /// only once every step is marked. The photos are kept as local paths in LocalMedios.
    /// </summary>
    public class EvaluationViewModel : Evaluation
    {
        #region Services
        /// <summary>
        /// The shared instance from MainViewModel.GetInstance; it supplies the signed-in user and
        /// loads the evaluation menu.
        /// </summary>
        MainViewModel mainViewModel;
        DialogService dialogService;
        DataService dataService;
        #endregion

        #region Properties
        bool evaIdeOtrDesastreIsVisible;
        MunicipioViewModel selectedMunicipio;

        public string TipoEvaluacion { get; set; }
        public string SearchText { get; set; }
        /// <summary>
        /// These flags start false. In this class they are only ever set to true, by a step's check
        /// command once that step passes.
        /// </summary>
        public bool ValidateLocation { get; set; }
        public bool ValidateEvaluationIdentity { get; set; }
        public bool ValidateBuildingIdentity { get; set; }
        public bool ValidateBuildingDescription { get; set; }
        public bool ValidateRiesgoExterno { get; set; }
        public bool ValidateDanoEdificio { get; set; }
        public bool ValidateUsabilidad { get; set; }
        public bool ValidateRecomendaciones { get; set; }
        public bool ValidateMedia { get; set; }
        /// <summary>
        /// Four fixed slots with ids 0 to 3, created by LoadMedia. A slot counts as having a photo
        /// when its UrlImg is set.
        /// </summary>
        public ObservableCollection<MedioItemViewModel> MediosList { get; set; }
        /// <summary>
        /// The photo paths per slot, filled by LoadSelected and read back from the row's photo JSON
        /// by InicializarSaved.
        /// </summary>
        public LocalMedios LocalMedios { get; set; }

        /// <summary>Shows the "other disaster" field while the disaster type is "Otro".</summary>
        public bool EvaIdeOtrDesastreIsVisible
        {
            get { return evaIdeOtrDesastreIsVisible; }
            set { evaIdeOtrDesastreIsVisible = value; OnPropertyChanged("EvaIdeOtrDesastreIsVisible"); }
        }

        public MunicipioViewModel SelectedMunicipio
        {
            get { return selectedMunicipio; }
            set
            {
                selectedMunicipio = value;
                // The value must not be null, and Edificio must already exist, because the
                // municipio id is copied into the building at once.
                Edificio.Municipio_id = value.Id;
                OnPropertyChanged("SelectedMunicipio");
            }
        }
        #endregion

        #region Constructors
        public EvaluationViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();
            dialogService = new DialogService();
            dataService = new DataService();
            MediosList = new ObservableCollection<MedioItemViewModel>();
            LocalMedios = new LocalMedios();
            // Listens to this object's own change notifications, so the "other disaster" field
            // follows TipoDesastre whenever a change to it is raised.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "TipoDesastre")
                {
                    EvaIdeOtrDesastreIsVisible = TipoDesastre == "Otro";
                }
            };
            // The slots exist from construction, before any page binds to them.
            LoadMedia();
        }
        #endregion

        #region Commands
        public ICommand CheckLocationPageCommand
        {
            // Each of these properties builds a new command on every read. The location step
            // passes with an address, or with both coordinates non-zero; for example, latitude 4.6
            // and longitude 0 with no address fails.
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(Edificio.Direccion) || (Edificio.Latitud != 0 && Edificio.Longitud != 0), "Registre la dirección o las coordenadas del edificio", () => ValidateLocation = true)); }
        }

        /// <summary>Takes the building with the cadastral id typed in SearchText from the downloaded cadastral database.</summary>
        public ICommand SearchCatastroCommand
        {
            get { return new RelayCommand(SearchCatastro); }
        }

        async void SearchCatastro()
        {
            Localizacion localizacion;
            try
            {
                // Any exception from the lookup is shown as "not found", and the building is left
                // unchanged.
                localizacion = dataService.SearchLocalizacion(SearchText);
            }
            catch (Exception)
            {
                await dialogService.ShowMessage("Advertencia", "No se encontró esta identificación catastral");
                return;
            }
            Edificio.IdCatastral = localizacion.IdCatastral;
            Edificio.Latitud = localizacion.GpsX;
            Edificio.Longitud = localizacion.GpsY;
            Edificio.Municipio_id = localizacion.Municipio_id;
        }

        public ICommand CheckEvaluationIdentityPageCommand
        {
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(TipoDesastre), "Seleccione el tipo de desastre", () => ValidateEvaluationIdentity = true)); }
        }

        public ICommand CheckBuildingIdentityPageCommand
        {
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(Edificio.NombreEdificio), "Ingrese el nombre del edificio", () => ValidateBuildingIdentity = true)); }
        }

        public ICommand CheckBuildingDescriptionPageCommand
        {
            // Zero or negative floor counts fail this step.
            get { return new RelayCommand(() => Check(DetalleEvaluation.NoPisos > 0, "Ingrese el número de pisos", () => ValidateBuildingDescription = true)); }
        }

        public ICommand CheckQuickExternalRiskPageCommand
        {
            // This step, the detailed one below and the recommendations step have no required
            // field, so their checks only mark the step and go back.
            get { return new RelayCommand(() => Check(true, null, () => ValidateRiesgoExterno = true)); }
        }

        public ICommand CheckDetailExternalRiskPageCommand
        {
            get { return new RelayCommand(() => Check(true, null, () => ValidateRiesgoExterno = true)); }
        }

        public ICommand CheckQuickBuildDamagePageCommand
        {
            // The quick form checks RDanoEdificio and the detailed one below checks
            // DDanosEdificio; both set the same flag.
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(RDanoEdificio.DanoGlobal), "Seleccione el daño global", () => ValidateDanoEdificio = true)); }
        }

        public ICommand CheckDetailBuildDamagePageCommand
        {
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(DDanosEdificio.DanoGlobal), "Seleccione el daño global", () => ValidateDanoEdificio = true)); }
        }

        public ICommand CheckUsabilityBuildPageCommand
        {
            get { return new RelayCommand(() => Check(!string.IsNullOrEmpty(Usabilidad.DanoObservadoUser), "Seleccione la habitabilidad del edificio", () => ValidateUsabilidad = true)); }
        }

        public ICommand CheckRecomendationsPageCommand
        {
            get { return new RelayCommand(() => Check(true, null, () => ValidateRecomendaciones = true)); }
        }

        public ICommand CheckMediaPageCommand
        {
            // A single photo in any slot is enough.
            get { return new RelayCommand(() => Check(MediosList.Any(m => !string.IsNullOrEmpty(m.UrlImg)), "Tome o seleccione al menos una fotografía", () => ValidateMedia = true)); }
        }

        /// <summary>Marks the step when it is complete and goes back; else says what is missing.</summary>
        async void Check(bool complete, string message, Action validate)
        {
            // An incomplete step shows its message and stays open. The flag is set only on
            // success, just before going back.
            if (!complete)
            {
                await dialogService.ShowMessage("Advertencia", message);
                return;
            }
            validate();
            await App.Navigator.PopAsync();
        }
        #endregion

        #region Methods
        public void LoadMedia()
        {
            // Clearing first drops any images held by the old slots, so InicializarMedios has to
            // fill them again afterwards.
            MediosList.Clear();
            MediosList.Add(new MedioItemViewModel { Id = 0, Tipo = "Fachada principal", IsRunning = false });
            MediosList.Add(new MedioItemViewModel { Id = 1, Tipo = "Daños en la estructura", IsRunning = false });
            MediosList.Add(new MedioItemViewModel { Id = 2, Tipo = "Daños en otros elementos", IsRunning = false });
            MediosList.Add(new MedioItemViewModel { Id = 3, Tipo = "Entorno del edificio", IsRunning = false });
        }

        public void InicializeNewEvaluation()
        {
            // Requires a signed-in user, since the evaluator and group come from UserLoged. The
            // inspection date is now, and every section starts as an empty object so the step
            // pages can bind to it.
            Evaluador = mainViewModel.UserLoged;
            Evaluador_id = mainViewModel.UserLoged.Id;
            Grupo = mainViewModel.UserLoged.GrupoActivo;
            Grupo_id = mainViewModel.UserLoged.GrupoActivo_id;
            FechaInspeccion = DateTime.Now;
            Edificio = new Edificio();
            DetalleEvaluation = new Detalleevaluation();
            RRiesgoExterno = new Rrisesgoexterno();
            RDanoEdificio = new Rdanoedificio();
            DRiesgoExterno = new Driesgoexterno();
            DDanosEdificio = new Ddanosedificio();
            Usabilidad = new Usabilidad();
            Recomendaciones = new Recomendaciones();
        }

        public Evaluation GetEvaluation()
        {
            // The returned Evaluation holds the same section objects, not copies, so later edits
            // through this view model also show in it. LocalMedios is not part of it.
            return new Evaluation
            {
                IdLocal = IdLocal,
                Id = Id,
                Identificador = Identificador,
                TipoEvaluacion_id = TipoEvaluacion_id,
                Evaluador_id = Evaluador_id,
                Evaluador = Evaluador,
                FechaInspeccion = FechaInspeccion,
                Grupo_id = Grupo_id,
                Grupo = Grupo,
                TipoDesastre = TipoDesastre,
                OtroDesastre = OtroDesastre,
                Edificio = Edificio,
                DetalleEvaluation = DetalleEvaluation,
                RRiesgoExterno = RRiesgoExterno,
                RDanoEdificio = RDanoEdificio,
                DRiesgoExterno = DRiesgoExterno,
                DDanosEdificio = DDanosEdificio,
                Usabilidad = Usabilidad,
                Recomendaciones = Recomendaciones,
                Medios = Medios
            };
        }

        /// <summary>Loads the evaluation kept in the local row with this id, with its photos.</summary>
        public void InicializarSaved(int id)
        {
            // The row holds the evaluation JSON and, separately, the photo paths JSON.
            EvaluationJson evaluationJson = dataService.GetLocalEvaluationJson(id);
            Evaluation saved = JsonConvert.DeserializeObject<Evaluation>(evaluationJson.Json);
            IdLocal = saved.IdLocal;
            Id = saved.Id;
            Identificador = saved.Identificador;
            TipoEvaluacion_id = saved.TipoEvaluacion_id;
            // Type id 1 reads as "Rapida"; any other id, including 0, reads as "Detallada".
            TipoEvaluacion = saved.TipoEvaluacion_id == 1 ? "Rapida" : "Detallada";
            Evaluador_id = saved.Evaluador_id;
            Evaluador = saved.Evaluador;
            FechaInspeccion = saved.FechaInspeccion;
            Grupo_id = saved.Grupo_id;
            Grupo = saved.Grupo;
            TipoDesastre = saved.TipoDesastre;
            OtroDesastre = saved.OtroDesastre;
            // Sections missing from the JSON become empty objects, so the step pages and check
            // commands do not meet null sections.
            Edificio = saved.Edificio ?? new Edificio();
            DetalleEvaluation = saved.DetalleEvaluation ?? new Detalleevaluation();
            RRiesgoExterno = saved.RRiesgoExterno ?? new Rrisesgoexterno();
            RDanoEdificio = saved.RDanoEdificio ?? new Rdanoedificio();
            DRiesgoExterno = saved.DRiesgoExterno ?? new Driesgoexterno();
            DDanosEdificio = saved.DDanosEdificio ?? new Ddanosedificio();
            Usabilidad = saved.Usabilidad ?? new Usabilidad();
            Recomendaciones = saved.Recomendaciones ?? new Recomendaciones();
            Medios = saved.Medios;
            // A row without photo JSON gives an empty photo list.
            LocalMedios = evaluationJson.JsonMedios == null ? new LocalMedios() : JsonConvert.DeserializeObject<LocalMedios>(evaluationJson.JsonMedios);
            mainViewModel.LoadEvaluationMenu(TipoEvaluacion_id);
            // The slots are rebuilt before they are filled, because InicializarMedios finds each
            // photo's slot by Id and would otherwise fill slots left over from earlier.
            LoadMedia();
            InicializarMedios(false);
        }

        /// <summary>
        /// Fills the photo slots from the local paths: for sending, with an open stream of each
        /// file; else with the file as the preview.
        /// </summary>
        public async void InicializarMedios(bool forSend)
        {
            IConfig config = DependencyService.Get<IConfig>();
            foreach (LocalMedio medioLocal in LocalMedios.LocalesMedios)
            {
                // A photo whose id has no slot, or whose path is empty (as LoadSelected stores for
                // empty slots), is skipped.
                MedioItemViewModel slot = MediosList.FirstOrDefault(m => m.Id == medioLocal.Id);
                if (slot == null || string.IsNullOrEmpty(medioLocal.LocalPath))
                {
                    continue;
                }
                try
                {
                    // UrlImg is set before the file is loaded, so a slot whose file fails still
                    // counts as having a photo for the media check.
                    slot.UrlImg = medioLocal.LocalPath;
                    if (forSend)
                    {
                        Stream stream = config.GetStreamFromPath(medioLocal.LocalPath);
                        // For sending, the open stream stays on the slot, and the image source
                        // returns that same stream each time it is asked.
                        slot.Stream = stream;
                        slot.ImageSource = ImageSource.FromStream(() => stream);
                    }
                    else
                    {
                        slot.ImageSource = ImageSource.FromFile(medioLocal.LocalPath);
                    }
                }
                catch (Exception e)
                {
                    // A failing file shows its error, and the loop goes on with the next photo.
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + e.Message);
                }
            }
        }

        /// <summary>Keeps the path of each slot's photo in LocalMedios.</summary>
        public void LoadSelected()
        {
            // Rebuilt from scratch with one entry per slot, so a slot without a photo is stored
            // with no path.
            LocalMedios.LocalesMedios.Clear();
            foreach (MedioItemViewModel medio in MediosList)
            {
                LocalMedios.LocalesMedios.Add(new LocalMedio { Id = medio.Id, LocalPath = medio.UrlImg, Tipo = medio.Tipo });
            }
        }
        #endregion
    }
}
