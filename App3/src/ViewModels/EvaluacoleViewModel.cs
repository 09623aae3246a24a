/*
 * Holds one school evaluation as a bindable form. The class extends the Evaluacole model and adds
 * change-notifying visibility and selection properties, 122 photo slots and the pavilion rows.
 * Most methods act on mainViewModel.CurrentEvaluacole, the shared current instance, rather than on
 * this object. Saving takes a plain snapshot through GetEvaluacole, serializes it and LocalMedios
 * to JSON, and hands both to DataService; InicializarSaved reads them back. Photos are matched to
 * slots by position, so LoadSelected must copy slot paths into LocalMedios before a save, and
 * LoadMedia must run before InicializarMedios on load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// Inherits the stored evaluation fields from Models.Evaluacole. One object therefore serves
    /// both as the page's binding context and, through GetEvaluacole and SetEvaluacole, as the
    /// source and target of the plain model that gets serialized.
    /// </summary>
    public class EvaluacoleViewModel : Models.Evaluacole, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field for MainImage. InicializarMainImage stores either a server file URL or a
        /// local file path here.
        /// </summary>
        private string mainImage;
        /// <summary>
        /// The Validate flags are plain auto-properties. Assigning them raises no PropertyChanged,
        /// so a page bound to them will not refresh on its own.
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
        /// One entry per photo slot, filled by LoadMedia with Ids 0 to 121. InicializarMedios and
        /// LoadSelected match slots to LocalMedios entries by this Id and by list position, so the
        /// numbering and the order must stay in step.
        /// </summary>
        public ObservableCollection<MedioItemViewModel> MediosList { get; set; }
        /// <summary>
        /// Raw storage behind CurrentPabellons. Assigning this property directly skips the setter
        /// below, so Pabellons is not re-synchronized.
        /// </summary>
        public ObservableCollection<PabellonViewModel> currentPabellons { get; set; }
        /// <summary>
        /// Pavilion rows shown to the user. Replacing the whole collection also replaces the
        /// base-class Pabellons list.
        /// </summary>
        public ObservableCollection<PabellonViewModel> CurrentPabellons
        {
            get
            {
                return currentPabellons;
            }
            set
            {
                // The List copy constructor takes a snapshot of the elements, so later Add or
                // Clear calls on the collection do not reach Pabellons; InicializeNewEvaluacole
                // and InicializarSaved make such calls. For that reason GetEvaluacole rebuilds the
                // list from CurrentPabellons. The element conversion compiles because
                // PabellonViewModel is a Models.Pabellon. A null value throws
                // ArgumentNullException here, before either field changes.
                this.Pabellons = new List<Models.Pabellon>(value);
                currentPabellons = value;
                OnPropertyChanged("CurrentPabellons");
            }
        }

        /// <summary>
        /// Persisted set of local photo paths. SaveInDB serializes it separately from the model as
        /// JsonMedios, and its entries line up by position with MediosList.
        /// </summary>
        public Models.LocalMedios LocalMedios { get; set; }
        /// <summary>
        /// Like the Validate flags, these two raise no change notification when assigned.
        /// </summary>
        public bool IsSending { get; set; }
        public bool IsSavedGlobalImgs { get; set; }

        /// <summary>
        /// Backing fields for the IsVisible properties below. Each property setter stores the value
        /// and raises PropertyChanged with its own name, so bound controls can show or hide.
        /// </summary>
        bool evaIdeOtrDesastreIsVisible;

        bool buiIdeOtrTipoContactoIsVisible;
        bool buiDescMuertoHeridoIsVisible;
        bool buiDescUsoPredoIsVisible;
        bool buiDescSistemaConcretoIsVisible;
        bool buiDescSistemaMamposteriaIsVisible;
        bool buiDescSistemaAceroIsVisible;
        bool buiDescSistemaTierraBarehequeIsVisible;
        bool buiDescSistemaMaderaIsVisible;
        bool buiDescSistemaGuaduaIsVisible;
        bool buiDescSistemaOtroIsVisible;
        bool buiDescSistemaCubiertaOtroIsVisible;
        bool buiDescNoEstrucEscalerasOtroIsVisible;
        bool buiDescNoEstrucMurosOtroIsVisible;
        bool buiDescNoEstrucFachadasOtroIsVisible;

        bool usabilidadOtraEvalAdicionalIsVisible;
        bool rBuilDamageOtroIsVisible;

        bool porqueDanoGlobalIsVisible;
        bool porqueDanoGlobalDetaIsVisible;

        bool usabPorQueIsVisible;
        bool seguraIsVisible;
        bool evalDetalladaIsVisible;
        bool inseguraIsVisible;

        /// <summary>
        /// Bound image for the evaluation. InicializarMainImage writes it on the current
        /// evaluation, and the setter notifies so the page picks up the new source.
        /// </summary>
        public string MainImage
        {
            get{ return this.mainImage; }
            set {
                this.mainImage = value;
                OnPropertyChanged("MainImage");
            }
        }
					

        string selectedDanoUser;
        string selectedRBuilDamageOtro;
        string selectedDanoGlobalUser;
        string selectedDanoGlobalUserDeta;

        string selectedTipoContacto;
        string selectedUsoPredominante;
        string selectedSistemaEstructural;
        string selectedSistemaCubierta;
        string selectedNoEstrucEscaleras;
        string selectedNoEstrucMuros;
        string selectedNoEstrucFachadas;
        string selectedOtroEstabilidad;
        bool otroEstabilidadIsVisible;
        string selectedOtroGeotecnico;
        bool otroGeotecnicoIsVisible;
        string selectedOtroDanoElem;
        bool otroDanoElemIsVisible;
        string selectedOtroDanoElemNo;
        bool otroDanoElemNoIsVisible;

        /// <summary>
        /// Starts as an empty string, so the ComentariosGen getter returns "" rather than null
        /// before the first assignment.
        /// </summary>
        string comentariosGen = "";
        string compilado = "";

        bool isFlood;
        bool isLandslide;
        bool isSismic;
        bool isWind;
        bool isFire;
        bool isExplosion;
        bool isOther;
        bool isNoSeSabe;

        bool isRecomendacion1;
        bool isRecomendacion2;
        bool isRecomendacion3;
        bool isRecomendacion4;
        bool isRecomendacion5;
        bool isRecomendacion6;
        bool isRecomendacion7;
        bool isRecomendacion8;
        bool isRecomendacion9;

        MunicipioViewModel selectedMunicipio;
        /// <summary>
        /// Shared application state obtained in the constructor. Most methods read and write its
        /// CurrentEvaluacole rather than this instance.
        /// </summary>
        MainViewModel mainViewModel;
        /// <summary>
        /// The services are created in the constructor, so each EvaluacoleViewModel holds its own
        /// set.
        /// </summary>
        Services.DialogService dialogService;
        Services.ApiService apiService;
        Services.CameraService cameraService;
        Services.NetService netService;
        Services.DataService dataService;


        private Models.PreviousEvaluation currentPreviousEvaluation;
        private TimeSpan horaInspeccion;
        private string searchText;

        public bool EvaIdeOtrDesastreIsVisible
        {
            get{ return this.evaIdeOtrDesastreIsVisible; }
            set{ this.evaIdeOtrDesastreIsVisible = value; OnPropertyChanged("EvaIdeOtrDesastreIsVisible"); }
        }

        public bool BuiIdeOtrTipoContactoIsVisible
        {
            get{ return this.buiIdeOtrTipoContactoIsVisible; }
            set{ this.buiIdeOtrTipoContactoIsVisible = value; OnPropertyChanged("BuiIdeOtrTipoContactoIsVisible"); }
        }

        public bool BuiDescMuertoHeridoIsVisible 
        {
            get { return this.buiDescMuertoHeridoIsVisible; }
            set { this.buiDescMuertoHeridoIsVisible = value; OnPropertyChanged("BuiDescMuertoHeridoIsVisible"); }
        }

        public bool BuiDescUsoPredoIsVisible 
        {
            get { return this.buiDescUsoPredoIsVisible; }
            set { this.buiDescUsoPredoIsVisible = value; OnPropertyChanged("BuiDescUsoPredoIsVisible"); }
        }

        public bool UsabilidadOtraEvalAdicionalIsVisible
        {
            get { return this.usabilidadOtraEvalAdicionalIsVisible; }
            set { this.usabilidadOtraEvalAdicionalIsVisible = value; OnPropertyChanged("UsabilidadOtraEvalAdicionalIsVisible"); }
        }

        public bool BuiDescSistemaConcretoIsVisible 
        {
            get { return this.buiDescSistemaConcretoIsVisible; }
            set { this.buiDescSistemaConcretoIsVisible = value; OnPropertyChanged("BuiDescSistemaConcretoIsVisible"); }
        }

        public bool BuiDescSistemaMamposteriaIsVisible 
        {
            get { return this.buiDescSistemaMamposteriaIsVisible; }
            set { this.buiDescSistemaMamposteriaIsVisible = value; OnPropertyChanged("BuiDescSistemaMamposteriaIsVisible"); }
        }

        public bool BuiDescSistemaAceroIsVisible 
        {
            get { return this.buiDescSistemaAceroIsVisible; }
            set { this.buiDescSistemaAceroIsVisible = value; OnPropertyChanged("BuiDescSistemaAceroIsVisible"); }
        }

        public bool BuiDescSistemaTierraBarehequeIsVisible 
        {
            get { return this.buiDescSistemaTierraBarehequeIsVisible; }
            set { this.buiDescSistemaTierraBarehequeIsVisible = value; OnPropertyChanged("BuiDescSistemaTierraBarehequeIsVisible"); }
        }

        public bool BuiDescSistemaMaderaIsVisible 
        {
            get { return this.buiDescSistemaMaderaIsVisible; }
            set { this.buiDescSistemaMaderaIsVisible = value; OnPropertyChanged("BuiDescSistemaMaderaIsVisible"); }
        }

        public bool BuiDescSistemaGuaduaIsVisible 
        {
            get { return this.buiDescSistemaGuaduaIsVisible; }
            set { this.buiDescSistemaGuaduaIsVisible = value; OnPropertyChanged("BuiDescSistemaGuaduaIsVisible"); }
        }

        public bool BuiDescSistemaOtroIsVisible 
        {
            get { return this.buiDescSistemaOtroIsVisible; }
            set { this.buiDescSistemaOtroIsVisible = value; OnPropertyChanged("BuiDescSistemaOtroIsVisible"); }
        }

        public bool BuiDescSistemaCubiertaOtroIsVisible 
        {
            get { return this.buiDescSistemaCubiertaOtroIsVisible; }
            set { this.buiDescSistemaCubiertaOtroIsVisible = value; OnPropertyChanged("BuiDescSistemaCubiertaOtroIsVisible"); }
        }

        public bool BuiDescNoEstrucEscalerasOtroIsVisible 
        {
            get { return this.buiDescNoEstrucEscalerasOtroIsVisible; }
            set { this.buiDescNoEstrucEscalerasOtroIsVisible = value; OnPropertyChanged("BuiDescNoEstrucEscalerasOtroIsVisible"); }
        }

        public bool BuiDescNoEstrucMurosOtroIsVisible 
        {
            get { return this.buiDescNoEstrucMurosOtroIsVisible; }
            set { this.buiDescNoEstrucMurosOtroIsVisible = value; OnPropertyChanged("BuiDescNoEstrucMurosOtroIsVisible"); }
        }

        public bool BuiDescNoEstrucFachadasOtroIsVisible 
        {
            get { return this.buiDescNoEstrucFachadasOtroIsVisible; }
            set { this.buiDescNoEstrucFachadasOtroIsVisible = value; OnPropertyChanged("BuiDescNoEstrucFachadasOtroIsVisible"); }
        }

        public bool RBuilDamageOtroIsVisible
        {
            get { return this.rBuilDamageOtroIsVisible; }
            set { this.rBuilDamageOtroIsVisible = value; OnPropertyChanged("RBuilDamageOtroIsVisible"); }
        }

        public bool PorqueDanoGlobalIsVisible
        {
            get { return this.porqueDanoGlobalIsVisible; }
            set { this.porqueDanoGlobalIsVisible = value; OnPropertyChanged("PorqueDanoGlobalIsVisible"); }
        }

        public bool PorqueDanoGlobalDetaIsVisible
        {
            get { return this.porqueDanoGlobalDetaIsVisible; }
            set { this.porqueDanoGlobalDetaIsVisible = value; OnPropertyChanged("PorqueDanoGlobalDetaIsVisible"); }
        }

        public bool UsabPorQueIsVisible
        {
            get { return this.usabPorQueIsVisible; }
            set { this.usabPorQueIsVisible = value; OnPropertyChanged("UsabPorQueIsVisible"); }
        }

        public bool SeguraIsVisible
        {
            get { return this.seguraIsVisible; }
            set { this.seguraIsVisible = value; OnPropertyChanged("SeguraIsVisible"); }
        }

        public bool EvalDetalladaIsVisible
        {
            get { return this.evalDetalladaIsVisible; }
            set { this.evalDetalladaIsVisible = value; OnPropertyChanged("EvalDetalladaIsVisible"); }
        }

        public bool InseguraIsVisible
        {
            get { return this.inseguraIsVisible; }
            set { this.inseguraIsVisible = value; OnPropertyChanged("InseguraIsVisible"); }
        }

        /// <summary>
        /// Like the visibility flags, these properties store the value and notify. The constructor
        /// gives SelectedMunicipio and CurrentPreviousEvaluation non-null defaults.
        /// </summary>
        public MunicipioViewModel SelectedMunicipio
        {
            get { return this.selectedMunicipio; }
            set { this.selectedMunicipio = value; OnPropertyChanged("SelectedMunicipio"); }
        }

        public Models.PreviousEvaluation CurrentPreviousEvaluation
        {
            get { return this.currentPreviousEvaluation; }
            set { this.currentPreviousEvaluation = value; OnPropertyChanged("CurrentPreviousEvaluation"); }
        }

        /// <summary>
        /// Input for SearchFromCodigoMe. Null and the empty string are both rejected there, but
        /// text made only of spaces passes through to the database search.
        /// </summary>
        public string SearchText
        {
            get{ return this.searchText; }
            set { this.searchText = value; OnPropertyChanged("SearchText"); }
        }

        string colorEvaluation;
        int contArchivos;
        int contFilas;

        public string ColorEvaluation {
            get {
                return this.colorEvaluation;
            }
            set {
                this.colorEvaluation = value;
                OnPropertyChanged("ColorEvaluation");
            }
        }

        /// <summary>
        /// Editor-facing text for the general comments. Its setter keeps Comentarios, the stored
        /// field, in a single-line form.
        /// </summary>
        public string ComentariosGen
        {
            get
            {
                return this.comentariosGen;
            }
            set
            {
                this.comentariosGen = value;
                // Replaces each platform line break with the two characters slash and n. Example:
                // where NewLine is "\n", "line1\nline2" becomes "line1/nline2", and
                // InicializarEditors applies the reverse. Text that already contains a literal
                // "/n" comes back as a line break after that round trip. A null value throws
                // NullReferenceException here, after comentariosGen has already changed.
                this.Comentarios = this.comentariosGen.Replace(Environment.NewLine,"/n");
                OnPropertyChanged("ComentariosGen");
            }
        }

        /// <summary>
        /// Builds an empty evaluation. The collections are created before LoadMedia runs, because
        /// LoadMedia clears and fills MediosList.
        /// </summary>
        public EvaluacoleViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();
            dialogService = new Services.DialogService();
            apiService = new Services.ApiService();
            cameraService = new Services.CameraService();
            netService = new Services.NetService();
            dataService = new Services.DataService();


            this.MediosList = new ObservableCollection<MedioItemViewModel>();
            // Goes through the CurrentPabellons setter, so Pabellons also starts as an empty list
            // rather than null.
            this.CurrentPabellons = new ObservableCollection<PabellonViewModel>();
            this.SelectedMunicipio = new MunicipioViewModel();
            this.CurrentPreviousEvaluation = new Models.PreviousEvaluation();
            this.LocalMedios = new Models.LocalMedios();
            // Fills the 122 photo slots, so a new instance already has every Id that
            // InicializarMedios looks up.
            LoadMedia();

        }

        /// <summary>
        /// Resets the photo slots to a fixed catalogue. Ids 0 and 1 are the two general photos,
        /// followed by eight slots for each of the 15 pavilions A to O. Pavilion k, counting A as
        /// 0, owns Ids 2 + 8k to 9 + 8k; for C, k is 2 and the slots are 18 to 25. Clearing first
        /// drops any images or paths held by earlier items, so callers run InicializarMedios
        /// afterwards to show saved photos again.
        /// </summary>
        public void LoadMedia()
        {
            this.MediosList.Clear();
            // The Id also serves as the position in LocalMedios.LocalesMedios. IsRunning starts
            // false for every slot.
            this.MediosList.Add(new MedioItemViewModel { Id = 0, Tipo = "Principal - Esquema distribución de pabellones", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 1, Tipo = "Principal - Fotografía a muro perimetral", IsRunning = false });

            // The eight slot kinds repeat in the same order for every pavilion. The offset within
            // a block, 0 to 7, therefore identifies the view.
            this.MediosList.Add(new MedioItemViewModel { Id = 2, Tipo = "Pabellón A - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 3, Tipo = "Pabellón A - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 4, Tipo = "Pabellón A - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 5, Tipo = "Pabellón A - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 6, Tipo = "Pabellón A - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 7, Tipo = "Pabellón A - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 8, Tipo = "Pabellón A - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 9, Tipo = "Pabellón A - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 10, Tipo = "Pabellón B - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 11, Tipo = "Pabellón B - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 12, Tipo = "Pabellón B - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 13, Tipo = "Pabellón B - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 14, Tipo = "Pabellón B - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 15, Tipo = "Pabellón B - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 16, Tipo = "Pabellón B - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 17, Tipo = "Pabellón B - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 18, Tipo = "Pabellón C - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 19, Tipo = "Pabellón C - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 20, Tipo = "Pabellón C - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 21, Tipo = "Pabellón C - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 22, Tipo = "Pabellón C - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 23, Tipo = "Pabellón C - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 24, Tipo = "Pabellón C - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 25, Tipo = "Pabellón C - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 26, Tipo = "Pabellón D - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 27, Tipo = "Pabellón D - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 28, Tipo = "Pabellón D - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 29, Tipo = "Pabellón D - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 30, Tipo = "Pabellón D - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 31, Tipo = "Pabellón D - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 32, Tipo = "Pabellón D - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 33, Tipo = "Pabellón D - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 34, Tipo = "Pabellón E - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 35, Tipo = "Pabellón E - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 36, Tipo = "Pabellón E - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 37, Tipo = "Pabellón E - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 38, Tipo = "Pabellón E - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 39, Tipo = "Pabellón E - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 40, Tipo = "Pabellón E - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 41, Tipo = "Pabellón E - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 42, Tipo = "Pabellón F - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 43, Tipo = "Pabellón F - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 44, Tipo = "Pabellón F - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 45, Tipo = "Pabellón F - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 46, Tipo = "Pabellón F - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 47, Tipo = "Pabellón F - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 48, Tipo = "Pabellón F - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 49, Tipo = "Pabellón F - Daños en la edificación (en caso de existir)", IsRunning = false });


            this.MediosList.Add(new MedioItemViewModel { Id = 50, Tipo = "Pabellón G - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 51, Tipo = "Pabellón G - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 52, Tipo = "Pabellón G - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 53, Tipo = "Pabellón G - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 54, Tipo = "Pabellón G - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 55, Tipo = "Pabellón G - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 56, Tipo = "Pabellón G - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 57, Tipo = "Pabellón G - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  58, Tipo = "Pabellón H - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  59, Tipo = "Pabellón H - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  60, Tipo = "Pabellón H - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  61, Tipo = "Pabellón H - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  62, Tipo = "Pabellón H - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  63, Tipo = "Pabellón H - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  64, Tipo = "Pabellón H - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  65, Tipo = "Pabellón H - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  66, Tipo = "Pabellón I - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  67, Tipo = "Pabellón I - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  68, Tipo = "Pabellón I - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  69, Tipo = "Pabellón I - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  70, Tipo = "Pabellón I - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  71, Tipo = "Pabellón I - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  72, Tipo = "Pabellón I - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  73, Tipo = "Pabellón I - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  74, Tipo = "Pabellón J - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  75, Tipo = "Pabellón J - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  76, Tipo = "Pabellón J - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  77, Tipo = "Pabellón J - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  78, Tipo = "Pabellón J - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  79, Tipo = "Pabellón J - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  80, Tipo = "Pabellón J - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  81, Tipo = "Pabellón J - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  82, Tipo = "Pabellón K - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  83, Tipo = "Pabellón K - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  84, Tipo = "Pabellón K - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  85, Tipo = "Pabellón K - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  86, Tipo = "Pabellón K - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  87, Tipo = "Pabellón K - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  88, Tipo = "Pabellón K - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  89, Tipo = "Pabellón K - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  90, Tipo = "Pabellón L - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  91, Tipo = "Pabellón L - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  92, Tipo = "Pabellón L - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  93, Tipo = "Pabellón L - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  94, Tipo = "Pabellón L - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  95, Tipo = "Pabellón L - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  96, Tipo = "Pabellón L - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  97, Tipo = "Pabellón L - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id =  98, Tipo = "Pabellón M - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id =  99, Tipo = "Pabellón M - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 100, Tipo = "Pabellón M - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 101, Tipo = "Pabellón M - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 102, Tipo = "Pabellón M - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 103, Tipo = "Pabellón M - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 104, Tipo = "Pabellón M - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 105, Tipo = "Pabellón M - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 106, Tipo = "Pabellón N - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 107, Tipo = "Pabellón N - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 108, Tipo = "Pabellón N - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 109, Tipo = "Pabellón N - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 110, Tipo = "Pabellón N - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 111, Tipo = "Pabellón N - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 112, Tipo = "Pabellón N - Interna salon típico", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 113, Tipo = "Pabellón N - Daños en la edificación (en caso de existir)", IsRunning = false });

            this.MediosList.Add(new MedioItemViewModel { Id = 114, Tipo = "Pabellón O - Vista isométrica incluyendo fachada frontal", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 115, Tipo = "Pabellón O - Lado izquierdo", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 116, Tipo = "Pabellón O - Lado posterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 117, Tipo = "Pabellón O - Lado derecho", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 118, Tipo = "Pabellón O - Techo desde exterior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 119, Tipo = "Pabellón O - Techo desde interior", IsRunning = false });
            this.MediosList.Add(new MedioItemViewModel { Id = 120, Tipo = "Pabellón O - Interna salon típico", IsRunning = false });
            // Last slot, Id 121. The list holds 122 items, matching the 122 entries that
            // LoadSelected writes.
            this.MediosList.Add(new MedioItemViewModel { Id = 121, Tipo = "Pabellón O - Daños en la edificación (en caso de existir)", IsRunning = false });
        }



        /// <summary>
        /// Each access builds a new RelayCommand around the handler. The same pattern repeats for
        /// every command property below.
        /// </summary>
        public ICommand CheckLocationPageCommand
        {
            get
            {
                return new RelayCommand(CheckLocationPage);
            }
        }

        async void CheckLocationPage()
        {

        }

        public ICommand SearchFromCodigoMeCommand
        {
            get
            {
                return new RelayCommand(SearchFromCodigoMe);
            }
        }

        /// <summary>
        /// Fills this instance's school fields from the local database by the search code. It runs
        /// only when the database flag is set and search text is present. Each early exit shows a
        /// warning dialog instead of throwing.
        /// </summary>
        async void SearchFromCodigoMe()
        {
            // Stops with a warning when the login options report the database as not uploaded.
            if (!mainViewModel.NewLogin.CurrentOptions.IsUploadDB)
            {
                await dialogService.ShowMessage("Advertencia", "Descargue la base de datos antes de buscar un colegio");
                return;
            }
            if (this.SearchText == "" || this.SearchText == null)
            {
                await dialogService.ShowMessage("Advertencia","Escriba el código ME en el campo de búsqueda");
                return;
            }
            // Set to 1 when the search throws, so the warning is shown after the catch block
            // rather than inside it.
            int cont = 0;
            try
            {
                // A record with a null Codigome counts as not found. If SearchColegio returns
                // null, reading Codigome throws, and the catch path shows the warning.
                Models.Colegio colegio = this.dataService.SearchColegio(this.SearchText);
                if (colegio.Codigome == null)
                {
                    await dialogService.ShowMessage("Advertencia", "No se encontraron colegios con este código");
                    return;
                }
                // Copies only these eight fields; contact data, pavilions and photos stay as they
                // were. The values go to this object, which is mainViewModel.CurrentEvaluacole
                // only when the two are the same instance.
                this.Codigome = colegio.Codigome;
                this.Nombreplantel = colegio.Nombreplantel;
                this.Zona = colegio.Zona;
                this.Provincia = colegio.Provincia;
                this.Jornada = colegio.Jornada;
                this.Noestudiantes = colegio.Noestudiantes;
                this.Latitud = colegio.Latitud;
                this.Longitud = colegio.Longitud;
                colegio = null;
            }
            catch(Exception exception)
            {
                cont = 1;
            }
            // Any thrown exception ends here with the not-found warning, and its details are not
            // shown to the user.
            if (cont == 1)
            {
                await dialogService.ShowMessage("Advertencia", "No se encontraron colegios de con este código");
                return;
            }
        }

        public ICommand SearchPreviousEvalCommand
        {
            get
            {
                return new RelayCommand(SearchPreviousEval);
            }
        }
        async void SearchPreviousEval()
        {

        }

        public ICommand CheckEvaluationIdentityPageCommand
        {
            get
            {
                return new RelayCommand(CheckEvaluationIdentityPage);
            }
        }

        async void CheckEvaluationIdentityPage()
        {

        }

        public ICommand CheckBuildingIdentityPageCommand
        {
            get
            {
                return new RelayCommand(CheckBuildingIdentityPage);
            }
        }

        async void CheckBuildingIdentityPage()
        {
            
        }

        public ICommand CheckBuildingDescriptionPageCommand
        {
            get
            {
                return new RelayCommand(CheckBuildingDescriptionPage);
            }
        }
														

        async void CheckBuildingDescriptionPage()
        {

        }

        public ICommand CheckQuickExternalRiskPageCommand
        {
            get
            {
                return new RelayCommand(CheckQuickExternalRiskPage);
            }
        }

        async void CheckQuickExternalRiskPage()
        {

        }


        public ICommand CheckQuickBuildDamagePageCommand
        {
            get
            {
                return new RelayCommand(CheckQuickBuildDamagePage);
            }
        }

        async void CheckQuickBuildDamagePage()
        {

        }

        public ICommand CheckDetailExternalRiskPageCommand
        {
            get
            {
                return new RelayCommand(CheckDetailExternalRiskPage);
            }
        }

        async void CheckDetailExternalRiskPage()
        {

        }

        public ICommand CheckDetailBuildDamagePageCommand
        {
            get
            {
                return new RelayCommand(CheckDetailBuildDamagePage);
            }
        }

        async void CheckDetailBuildDamagePage()
        {

        }

        public ICommand CalculeUsabilityBuildPageCommand
        {
            get
            {
                return new RelayCommand(CalculeUsabilityBuildPage);
            }
        }

        async void CalculeUsabilityBuildPage()
        {
            
        }

        public ICommand CalculeGlobalDanoPageCommand
        {
            get
            {
                return new RelayCommand(CalculeGlobalDanoPage);
            }
        }

        async void CalculeGlobalDanoPage()
        {
            
        }


        public ICommand CheckUsabilityBuildPageCommand
        {
            get
            {
                return new RelayCommand(CheckUsabilityBuildPage);
            }
        }

        async void CheckUsabilityBuildPage()
        {

        }


        public ICommand CheckRecomendationsPageCommand
        {
            get
            {
                return new RelayCommand(CheckRecomendationsPage);
            }
        }

        async void CheckRecomendationsPage()
        {

        }

        public ICommand CheckMediaPageCommand
        {
            get
            {
                return new RelayCommand(CheckMediaPage);
            }
        }

        async void CheckMediaPage()
        {

        }


        public ICommand ShowHelp1Command
        {
            get
            {
                return new RelayCommand(ShowHelp1_1);
            }
        }

        /// <summary>
        /// The four help commands map to category 1 with help Ids 1 to 4.
        /// </summary>
        void ShowHelp1_1()
        {
            ShowHelp(1, 1);
        }

        public ICommand ShowHelp2Command
        {
            get
            {
                return new RelayCommand(ShowHelp1_2);
            }
        }

        void ShowHelp1_2()
        {
            ShowHelp(1, 2);
        }

        public ICommand ShowHelp3Command
        {
            get
            {
                return new RelayCommand(ShowHelp1_3);
            }
        }

        void ShowHelp1_3()
        {
            ShowHelp(1, 3);
        }

        public ICommand ShowHelp4Command
        {
            get
            {
                return new RelayCommand(ShowHelp1_4);
            }
        }

        void ShowHelp1_4()
        {
            ShowHelp(1, 4);
        }

        /// <summary>
        /// Shows one help entry in a popup. The category and the help are found by Id with Single,
        /// which throws when no entry or more than one entry matches. Any exception is swallowed,
        /// so in that case no popup appears.
        /// </summary>
        async void ShowHelp(int id, int id_help)
        {
            try
            {
                List<Models.Help> currentHelps = this.mainViewModel.HelpCategories.Single(i => i.Id == id).Helps;
                // The help is looked up once per field. Both values are written to the shared
                // CurrentHelp before the popup is pushed, so the popup sees the new text.
                this.mainViewModel.CurrentHelp.Titulo = currentHelps.Single(i => i.Id == id_help).Titulo;
                this.mainViewModel.CurrentHelp.Description = currentHelps.Single(i => i.Id == id_help).Description;

                await Rg.Plugins.Popup.Services.PopupNavigation.PushAsync(new Pages.MyPopupPage());
            }
            catch (Exception e)
            {
                return;
            }
        }


        public ICommand ViewPdfEvaluationCommand
        {
            get
            {
                return new RelayCommand(ViewPdfEvaluation);
            }
        }

        async void ViewPdfEvaluation()
        {
            
        }

        /// <summary>
        /// Persists the current evaluation as a local JSON record, which is not necessarily this
        /// instance. isSend is stored as the record's Send flag.
        /// </summary>
        public void SaveInDB(bool isSend)
        {
            // GetEvaluacole returns a plain model with a rebuilt pavilion list. The JSON therefore
            // carries none of the view-only state, such as visibility flags or image sources.
            string oData = JsonConvert.SerializeObject(this.mainViewModel.CurrentEvaluacole.GetEvaluacole());
            // Photo paths are serialized separately into JsonMedios. InicializarSaved treats a
            // null JsonMedios as an empty set.
            string oMedios = JsonConvert.SerializeObject(this.mainViewModel.CurrentEvaluacole.LocalMedios);

            // The identifiers change names here: the record's Id is the evaluation's IdLocal, and
            // IdGlobal is its Id. ImgGlobal is written as false on every save.
            Models.EvaluacoleJson evaluacoleJson = new Models.EvaluacoleJson
            {
                Id = this.mainViewModel.CurrentEvaluacole.IdLocal,
                IdGlobal = this.mainViewModel.CurrentEvaluacole.Id,
                IdUser = this.mainViewModel.CurrentEvaluacole.Idevaluador,
                Json = oData.ToString(),
                JsonMedios = oMedios.ToString(),
                Send = isSend,
                ImgGlobal = false
            };
            dataService.UpdateLocalEvaluacole(evaluacoleJson);
        }

        /// <summary>
        /// Rebuilds the current evaluation from the local record with the given id. Fields are
        /// copied onto mainViewModel.CurrentEvaluacole, photo slots are refilled from the saved
        /// paths, and the comment editor text is restored. The pavilion rows of this instance are
        /// then rebuilt from the saved pavilions.
        /// </summary>
        public void InicializarSaved(int id)
        {
            
            // The record's Json is read directly, so a null record throws NullReferenceException
            // here.
            Models.EvaluacoleJson evaluacoleJson = dataService.GetLocalEvaluacoleJson(id);
            Models.Evaluacole oData = JsonConvert.DeserializeObject<Models.Evaluacole>(evaluacoleJson.Json);
            // Default used when no photo data was saved, so the later steps iterate an empty list
            // instead of null.
            Models.LocalMedios oMedios = new Models.LocalMedios();
            if (evaluacoleJson.JsonMedios != null)
            {
                oMedios = JsonConvert.DeserializeObject<Models.LocalMedios>(evaluacoleJson.JsonMedios);
            }

            this.mainViewModel.CurrentEvaluacole.Id = oData.Id;
            // This assignment targets CurrentEvaluation, a different object from
            // CurrentEvaluacole. The IdLocal of CurrentEvaluacole is set a few assignments further
            // down.
            this.mainViewModel.CurrentEvaluation.IdLocal = oData.IdLocal;
            this.mainViewModel.CurrentEvaluacole.Idevaluador = oData.Idevaluador;
            this.mainViewModel.CurrentEvaluacole.Evaluador = oData.Evaluador;
            this.mainViewModel.CurrentEvaluacole.IdLocal = oData.IdLocal;
            this.mainViewModel.CurrentEvaluacole.Nombreplantel = oData.Nombreplantel;
            this.mainViewModel.CurrentEvaluacole.Codigome = oData.Codigome;
            this.mainViewModel.CurrentEvaluacole.Jornada = oData.Jornada;
            this.mainViewModel.CurrentEvaluacole.Zona = oData.Zona;
            this.mainViewModel.CurrentEvaluacole.Latitud = oData.Latitud;
            this.mainViewModel.CurrentEvaluacole.Longitud = oData.Longitud;
            this.mainViewModel.CurrentEvaluacole.Noestudiantes = oData.Noestudiantes;
            this.mainViewModel.CurrentEvaluacole.Nopabellones = oData.Nopabellones;
            this.mainViewModel.CurrentEvaluacole.Provincia = oData.Provincia;
            this.mainViewModel.CurrentEvaluacole.Nombrecontacto = oData.Nombrecontacto;
            this.mainViewModel.CurrentEvaluacole.Telefonocontacto = oData.Telefonocontacto;
            this.mainViewModel.CurrentEvaluacole.Correocontacto = oData.Correocontacto;
            this.mainViewModel.CurrentEvaluacole.Comentarios = oData.Comentarios;
            // Pabellons is assigned directly, and CurrentPabellons is rebuilt separately at the
            // end.
            this.mainViewModel.CurrentEvaluacole.Pabellons = oData.Pabellons;
            // Must be set before InicializarMedios, which iterates these entries.
            this.mainViewModel.CurrentEvaluacole.LocalMedios = oMedios;

            // The order matters. LoadMedia clears the slot images, InicializarMedios then loads
            // the saved paths into slots by position, and InicializarEditors needs the Comentarios
            // value set above. LoadMedia clears this instance's list, while InicializarMedios
            // writes to the current evaluation's list; the two coincide when this is the current
            // evaluation.
            this.LoadMedia();
            this.InicializarMedios(false);
            this.InicializarEditors();
            // Clear and Add bypass the CurrentPabellons setter, so Pabellons keeps the list
            // assigned from oData.Pabellons. Unlike GetEvaluacole, these rows keep their Id and
            // Idevaluacole. A null oData.Pabellons makes the loop throw.
            this.CurrentPabellons.Clear();
            foreach (Models.Pabellon item in oData.Pabellons)
            {
                this.CurrentPabellons.Add(new PabellonViewModel { Id = item.Id, Idevaluacole = item.Idevaluacole, Construccion = item.Construccion, Idpabellon = item.Idpabellon, Tipologia = item.Tipologia, Noaulas = item.Noaulas, Nopisos = item.Nopisos });
            }
        }

        /// <summary>
        /// Sets the current evaluation's MainImage from the first photo. With imgGlobal true the
        /// source is the first uploaded file on the server; otherwise it is the first saved local
        /// path. Failures such as an empty list show an error dialog instead of propagating.
        /// </summary>
        public async void InicializarMainImage(bool imgGlobal)
        {
            try
            {
                if (imgGlobal)
                {
                    // The URL is GlobalUri, then "v1/api/files/", the upload hash, a slash and the
                    // file name. For a hash h and a name n it ends in "v1/api/files/h/n".
                    // MediosTemporals[0] throws when the list is empty, which leads to the catch
                    // block.
                    string url = this.apiService.GlobalUri + "v1/api/files/" + this.mainViewModel.CurrentEvaluacole.MediosTemporals[0].Upload.Hash + "/" + this.mainViewModel.CurrentEvaluacole.MediosTemporals[0].Upload.Name;
                    this.mainViewModel.CurrentEvaluacole.MainImage = url;
                }
                else
                {
                    // Clears this instance's slots; the path read next comes from LocalMedios,
                    // which LoadMedia does not touch. First throws on an empty list, which leads
                    // to the error dialog. The first entry belongs to slot 0, and a null or empty
                    // path is stored as it is.
                    this.LoadMedia();
                    string url = this.mainViewModel.CurrentEvaluacole.LocalMedios.LocalesMedios.First().LocalPath;
                    this.mainViewModel.CurrentEvaluacole.MainImage = url;
                }
            }
            catch (Exception e)
            {
                await this.dialogService.ShowMessage("Error", "No se pudo cargar la imagen inicial");
            }
        }

        /// <summary>
        /// Loads saved photo paths into the current evaluation's slots. Entry n of LocalesMedios
        /// goes to the slot with Id n. With forSend true, the opened stream is stored on the slot
        /// and also feeds its ImageSource; otherwise the image is read from the file path.
        /// </summary>
        public async void InicializarMedios(bool forSend)
        {
            // Platform service resolved through the Xamarin.Forms DependencyService, used to open
            // each path as a stream.
            IConfig configAcceso = DependencyService.Get<IConfig>();
            int cont = 0;
            foreach (var medioLocal in this.mainViewModel.CurrentEvaluacole.LocalMedios.LocalesMedios)
            {
                Stream stream = null;
                // Null and empty paths are skipped, which leaves the slot as LoadMedia left it.
                if (medioLocal.LocalPath != "" && medioLocal.LocalPath != null)
                {
                    try
                    {
                        // First throws InvalidOperationException when no slot has this Id, for
                        // example when LocalesMedios holds more than 122 entries. The catch then
                        // shows the message, and the loop goes on with the next entry.
                        this.mainViewModel.CurrentEvaluacole.MediosList.First(d => d.Id == cont).Stream = null;
                        stream = configAcceso.GetStreamFromPath(medioLocal.LocalPath);
                        // UrlImg is set in both modes, so a later LoadSelected writes the same
                        // path back.
                        this.mainViewModel.CurrentEvaluacole.MediosList.First(d => d.Id == cont).UrlImg = medioLocal.LocalPath;
                        if (forSend)
                        {
                            // The slot keeps the opened stream, and the ImageSource lambda returns
                            // that same stream object each time it is asked.
                            this.mainViewModel.CurrentEvaluacole.MediosList.First(d => d.Id == cont).Stream = stream;
                            // stream is declared inside the loop, so each lambda captures that
                            // iteration's stream and not the last one.
                            this.mainViewModel.CurrentEvaluacole.MediosList.First(d => d.Id == cont).ImageSource = ImageSource.FromStream(() => { return stream; });
                        }
                        else
                        {
                            // Without forSend the image is read from the file path, and the slot's
                            // Stream stays null from the reset above.
                            this.mainViewModel.CurrentEvaluacole.MediosList.First(d => d.Id == cont).ImageSource = ImageSource.FromFile(medioLocal.LocalPath);
                        }
                    }
                    catch (Exception e)
                    {
                        // Errors are reported one photo at a time and do not stop the loop. A bad
                        // path produces one dialog while the remaining photos still load.
                        await this.dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + e.Message);
                    }
                }
                // Incremented outside the path check, so a skipped entry still uses up its slot
                // Id. Example: the paths ["", "p1"] put p1 in slot 1, not slot 0.
                cont++;
            }
        }

        public void InicializarMenu()
        {

        }

        public void InicializarMultipleOptions()
        {

        }

        public void InicializarPickers()
        {

        }

        /// <summary>
        /// Turns the stored "/n" markers back into platform line breaks. The result is assigned
        /// through the ComentariosGen setter, which re-encodes the same text into Comentarios.
        /// Comentarios must be non-null; InicializeNewEvaluacole sets it to "", and
        /// InicializarSaved copies it from the saved record.
        /// </summary>
        void InicializarEditors()
        {
            this.mainViewModel.CurrentEvaluacole.ComentariosGen = this.mainViewModel.CurrentEvaluacole.Comentarios.Replace(@"/n", Environment.NewLine);
        }

        void InicializarValidaciones()
        {

        }

        /// <summary>
        /// Replaces mainViewModel.CurrentEvaluacole with a fresh instance. Every write after this
        /// line targets that new object, not this one. The new instance's constructor has already
        /// filled the 122 photo slots.
        /// </summary>
        public void InicializeNewEvaluacole()
        {
            this.mainViewModel.CurrentEvaluacole = new EvaluacoleViewModel();

            // Blank strings and zeros are used instead of null, so text bindings and
            // InicializarEditors get non-null values.
            this.mainViewModel.CurrentEvaluacole.Codigome = "";
            this.mainViewModel.CurrentEvaluacole.Nombreplantel = "";
            this.mainViewModel.CurrentEvaluacole.Latitud = "";
            this.mainViewModel.CurrentEvaluacole.Longitud = "";
            this.mainViewModel.CurrentEvaluacole.Zona = "";
            this.mainViewModel.CurrentEvaluacole.Provincia = "";
            this.mainViewModel.CurrentEvaluacole.Noestudiantes = 0;
            this.mainViewModel.CurrentEvaluacole.Jornada = "";
            this.mainViewModel.CurrentEvaluacole.Nopabellones = 0;
            this.mainViewModel.CurrentEvaluacole.Nombrecontacto = "";
            this.mainViewModel.CurrentEvaluacole.Telefonocontacto = "";
            this.mainViewModel.CurrentEvaluacole.Correocontacto = "";
            this.mainViewModel.CurrentEvaluacole.Comentarios = "";

            // Throws NullReferenceException when no user is logged in, because UserLoged.Id is
            // read.
            this.mainViewModel.CurrentEvaluacole.Evaluador = this.mainViewModel.UserLoged;
            this.mainViewModel.CurrentEvaluacole.Idevaluador = this.mainViewModel.UserLoged.Id;
            // Clear and Add act on the collection, not through the CurrentPabellons setter.
            // Pabellons on the new instance therefore stays the empty list from its constructor,
            // and GetEvaluacole reads CurrentPabellons instead.
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Clear();

            // Adds fifteen default rows, A to O, one for each pavilion that has a photo block in
            // LoadMedia. Each row starts with zero classrooms and zero floors and the same default
            // type and construction value.
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "A", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "B", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "C", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "D", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "E", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "F", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "G", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "H", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "I", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "J", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "K", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "L", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "M", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "N", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
            this.mainViewModel.CurrentEvaluacole.CurrentPabellons.Add(new PabellonViewModel { Idpabellon = "O", Noaulas = 0, Nopisos = 0, Tipologia = "No revisado", Construccion = 2019 });
        }


        /// <summary>
        /// Builds a plain model for serialization. Pavilions are copied field by field from
        /// CurrentPabellons, dropping Id and Idevaluacole, and MediosTemporals is passed by
        /// reference. LocalMedios and MainImage are not part of the result; SaveInDB stores the
        /// photo paths separately.
        /// </summary>
        public Models.Evaluacole GetEvaluacole()
        {
            List<Models.Pabellon> newPabellons = new List<Models.Pabellon>();
            foreach (PabellonViewModel currentMunicipio in this.CurrentPabellons)
            {
                newPabellons.Add(new Models.Pabellon
                {
                    Idpabellon = currentMunicipio.Idpabellon,
                    Noaulas = currentMunicipio.Noaulas,
                    Nopisos = currentMunicipio.Nopisos,
                    Tipologia = currentMunicipio.Tipologia,
                    Construccion = currentMunicipio.Construccion
                });
            }

            // The scalar fields are copied one to one, and SetEvaluacole assigns the same set
            // back.
            return new Models.Evaluacole
            {
                IdLocal = this.IdLocal,
                Id = this.Id,
                Evaluador = this.Evaluador,
                Idevaluador = this.Idevaluador,
                Codigome = this.Codigome,
                Jornada = this.Jornada,
                Latitud = this.Latitud,
                Longitud = this.Longitud,
                Noestudiantes = this.Noestudiantes,
                Nopabellones = this.Nopabellones,
                Nombreplantel = this.Nombreplantel,
                Provincia = this.Provincia,
                Zona = this.Zona,
                Nombrecontacto = this.Nombrecontacto,
                Correocontacto = this.Correocontacto,
                Telefonocontacto = this.Telefonocontacto,
                Comentarios = this.Comentarios,
                Pabellons = newPabellons,
                MediosTemporals = this.MediosTemporals,
            };
        }

        /// <summary>
        /// Copies a plain model back onto this instance, the reverse of GetEvaluacole. Pabellons is
        /// replaced, but CurrentPabellons is left as it was, so the visible rows do not change.
        /// </summary>
        public void SetEvaluacole(Models.Evaluacole evaluacole)
        {
            this.IdLocal = evaluacole.IdLocal;
            this.Id = evaluacole.Id;
            this.Evaluador = evaluacole.Evaluador;
            this.Idevaluador = evaluacole.Idevaluador;
            this.Codigome = evaluacole.Codigome;
            this.Jornada = evaluacole.Jornada;
            this.Latitud = evaluacole.Latitud;
            this.Longitud = evaluacole.Longitud;
            this.Noestudiantes = evaluacole.Noestudiantes;
            this.Nopabellones = evaluacole.Nopabellones;
            this.Nombreplantel = evaluacole.Nombreplantel;
            this.Provincia = evaluacole.Provincia;
            this.Zona = evaluacole.Zona;
            this.Nombrecontacto = evaluacole.Nombrecontacto;
            this.Correocontacto = evaluacole.Correocontacto;
            this.Telefonocontacto = evaluacole.Telefonocontacto;
            this.Comentarios = evaluacole.Comentarios;
            this.Pabellons = evaluacole.Pabellons;
            this.MediosTemporals = evaluacole.MediosTemporals;
        }

        string GetDisasterList()
        {
            return "";
        }

        string GetNoSeSabe()
        {
            return "";
        }

       

        string GetRecomendationsList()
        {
            return "";
        }

        string validateDanoGlobalQuickEvaluation()
        {
            return "";
        }

        async Task<string> valorRecursivoRapida(int[] arrayValores, int cont, string cadena)
        {
            string msgComparar = "";
            return msgComparar;
        }

        void setValorRapida(int valorId, string valor)
        {
            
        }

        async Task<string> obtenerValoresRapida()
        {
            string msgComparar = "";
            return msgComparar;
        }

        async Task<string> valorRecursivoDetallada(int[] arrayValores, int cont, string cadena)
        {
            string msgComparar = "";
            return msgComparar;
        }

        void setValorDetallada(int valorId, string valor)
        {
            
        }

        async Task<string> obtenerValoresDetallada()
        {
            string msgComparar = "";
            return msgComparar;
        }


        string validateDanoGlobalDetailEvaluation()
        {
            return "";
        }

        string validateQuickEvaluation()
        {
            return "";
        }

        string validateDetailEvaluation()
        {
            return "";
        }

        string AsignValue(string actualValue, string newValue)
        {
            return "";
        }

        public void CheckSelectedTipoContactChanged()
        {
            
        }

        /// <summary>
        /// Rebuilds LocalesMedios from the current evaluation's slots, one entry per slot in list
        /// order. Each entry's Id is its position and its LocalPath is the slot's UrlImg. It must
        /// run before SaveInDB for the saved JsonMedios to reflect the latest photos. Slots without
        /// a photo still produce an entry, with whatever UrlImg holds; InicializarMedios later
        /// skips it when that value is null or empty.
        /// </summary>
        public void LoadSelected()
        {
            this.mainViewModel.CurrentEvaluacole.LocalMedios.LocalesMedios.Clear();
            // cont is the position in the list, not the slot's Id. After LoadMedia the two agree,
            // because the Ids run 0 to 121 in order. Example: with a photo only in slot 3, all 122
            // entries are written, and only entry 3 carries that photo's path.
            int cont = 0;
            foreach (MedioItemViewModel medio in this.mainViewModel.CurrentEvaluacole.MediosList)
            {
                this.mainViewModel.CurrentEvaluacole.LocalMedios.LocalesMedios.Add(new Models.LocalMedio { Id = cont, LocalPath = medio.UrlImg });
                cont++;
            }
        }
    }
}
