/*
 * A list-row view model for one saved evaluation. It holds the row's fields and raises change
 * notifications, derives a display colour from the damage code and a label prefix from the type
 * id, and offers commands bound to the row. Two of the commands replace the shared MainViewModel's
 * CurrentEvaluation with a fresh EvaluationViewModel loaded by this row's Id. They record an entry
 * mode of 1 or 2 and then push a page. That order matters because the pushed page is opened only
 * after the shared state is in place.
 */
using App3.Models;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EvaluationItemViewModel : INotifyPropertyChanged
    {
        #region Attributes
        int id;

        int idGlobal;

        string fecha;

        string identificador;

        string danoObservadoUser;

        int tipoEvaluacion_id;

        /// <summary>
        /// Backing value for ColorEvaluation; the getter overwrites it whenever the damage code
        /// matches a known value.
        /// </summary>
        string colorEvaluation;

        /// <summary>
        /// Backing value for TipoEvaluacion; it stays null until an id of 1 or 2 is read or the
        /// setter assigns it.
        /// </summary>
        string tipoEvaluacion;
        #endregion

        #region Services
        /// <summary>
        /// The shared instance from GetInstance, so what the commands write here is visible to
        /// whatever reads MainViewModel afterwards.
        /// </summary>
        MainViewModel mainViewModel;
        DataService dataService;

        #endregion

        #region Properties
        public string MainImage { get; set; }
        public string ColorEvaluation
        {
            // The colour is recomputed from danoObservadoUser on every read, so a value set
            // through the setter survives only while the code is outside the recognised set.
            get
            {
                if (danoObservadoUser == "" || danoObservadoUser == null)
                {
                    colorEvaluation = "#ffffff";
                }
                else if (danoObservadoUser == "H")
                {
                    colorEvaluation = "#8cc63e";
                }
                else if (danoObservadoUser == "R1" || danoObservadoUser == "R2")
                {
                    colorEvaluation = "#feae17";
                }
                else if (danoObservadoUser == "I1" || danoObservadoUser == "I2")
                {
                    colorEvaluation = "#dc0000";
                }
                // For example, a code of "R2" returns "#feae17", and "X" returns whatever was
                // stored last, which is null on a new row.
                return colorEvaluation;
            }
            set
            {
                colorEvaluation = value;
                OnPropertyChanged("ColorEvaluation");
            }
        }
        public string TipoEvaluacion
        {
            get
            {
                // An id of 1 or 2 selects a fixed prefix ending in " - ", presumably for joining
                // with other text. Any other id returns the last stored value.
                if(tipoEvaluacion_id == 1)
                {
                    tipoEvaluacion = "Evaluación rápida - ";
                }
                else if(tipoEvaluacion_id == 2)
                {
                    tipoEvaluacion = "Evaluación detallada - ";
                }
                return tipoEvaluacion;
            }
            set
            {
                tipoEvaluacion = value;
                OnPropertyChanged("TipoEvaluacion");
            }
        }
        public int Id
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }

        public int IdGlobal
        {
            get { return idGlobal; }
            set
            {
                idGlobal = value;
                OnPropertyChanged("IdGlobal");
            }
        }

        public string Identificador
        {
            get { return identificador; }
            set
            {
                identificador = value;
                OnPropertyChanged("Identificador");
            }
        }

        public string Fecha
        {
            get { return fecha; }
            set
            {
                fecha = value;
                OnPropertyChanged("Fecha");
            }
        }

        public string DanoObservadoUser
        {
            get { return danoObservadoUser; }
            set
            {
                danoObservadoUser = value;
                OnPropertyChanged("DanoObservadoUser");
            }
        }

        public int TipoEvaluacion_id
        {
            get { return tipoEvaluacion_id; }
            set
            {
                tipoEvaluacion_id = value;
                OnPropertyChanged("TipoEvaluacion_id");
            }
        }

        #endregion

        #region Constructors
        public EvaluationItemViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();
            dataService = new DataService();
        }

        /// <summary>
        /// Each read builds a new RelayCommand around SelectEvaluation, and the command has no
        /// can-execute check.
        /// </summary>
        public ICommand SelectEvaluationCommand
        {
            get
            {
                return new RelayCommand(SelectEvaluation);
            }
        }

        async void SelectEvaluation()
        {
            // A new EvaluationViewModel replaces the previous one, so nothing from an earlier
            // selection carries over before InicializarSaved loads this row by Id.
            mainViewModel.CurrentEvaluation = new EvaluationViewModel();
            mainViewModel.CurrentEvaluation.InicializarSaved(Id);

            // Marks entry through this command with 1; SelectSendEvaluation takes the same loading
            // path but sets 2 and opens a different page.
            mainViewModel.CurrentTypeEvaluation = 1;

            // The push is awaited inside an async void method, so any failure here is not observed
            // by the command that invoked it.
            await App.Navigator.PushAsync(new EvaluationMenuPage());
        }

        public ICommand SelectSendEvaluationCommand
        {
            get
            {
                return new RelayCommand(SelectSendEvaluation);
            }
        }

        async void SelectSendEvaluation()
        {
            mainViewModel.CurrentEvaluation = new EvaluationViewModel();
            mainViewModel.CurrentEvaluation.InicializarSaved(Id);

            mainViewModel.CurrentTypeEvaluation = 2;

            await App.Navigator.PushAsync(new ViewDetailEvaluationPage());
        }

        public ICommand ViewPdfEvaluationCommand
        {
            get
            {
                return new RelayCommand(ViewPdfEvaluation);
            }
        }

        /// <summary>
        /// Only pushes HelpPage; neither this row's Id nor the shared evaluation is used.
        /// </summary>
        async void ViewPdfEvaluation()
        {
            await App.Navigator.PushAsync(new Pages.HelpPage());
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            // Without subscribers the event is null, so raising it unchecked would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
