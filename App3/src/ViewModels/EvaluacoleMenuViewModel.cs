using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using App3.Models;
using App3.Services;
using App3.Pages;
using System;
using System.Linq;
using Xamarin.Forms;
using Newtonsoft.Json.Linq;
using System.Windows.Input;
using SQLite.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace App3.ViewModels
{
    /// <summary>
    /// Drives the assessment menu: saving locally, sending to the server with photo upload, and
    /// opening the summary.
    /// </summary>
    public class EvaluacoleMenuViewModel : INotifyPropertyChanged
    {
        #region Attributes 
        DialogService dialogService;
        ApiService apiService;
        MainViewModel mainViewModel;
        NetService netService;
        DataService dataService;

        bool isRunning;
        bool isSendingOrSaving;
        #endregion

        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public bool IsRunning
        {
            get { return isRunning; }
            set
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
        }
        public bool IsSendingOrSaving
        {
            get { return isSendingOrSaving; }
            set
            {
                isSendingOrSaving = value;
                OnPropertyChanged("IsSendingOrSaving");
            }
        }
        #endregion

        #region Constructors
        public EvaluacoleMenuViewModel()
        {
            //Instancias
            this.mainViewModel = MainViewModel.GetInstance();
            this.apiService = new ApiService();
            this.dialogService = new DialogService();
            this.dataService = new DataService();
            this.netService = new NetService();

            //Inicialializaciones
            this.IsRunning = false;
            // IsSendingOrSaving starts true and is set false only while a send is running.
            this.IsSendingOrSaving = true;
        }
        #endregion

        #region Commands
        public ICommand SyncEvaluacoleCommand
        {
            get { return new RelayCommand(SyncEvaluacole); }
        }

        async void SyncEvaluacole()
        {
            // A missing school code is checked before connectivity, so no request or save happens
            // without one.
            if (mainViewModel.CurrentEvaluacole.Codigome == "" || mainViewModel.CurrentEvaluacole.Codigome == null)
            {
                await dialogService.ShowMessage("Advertencia", "Debe seleccionar un colegio para enviar la evaluación");
                IsSendingOrSaving = true;
                return;                
            }
            
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet. Guarde la evaluación he intente más tarde.");
                return;
            }

            IsRunning = true;
            IsSendingOrSaving = false;            

            //Guardamos en la base de datos
            mainViewModel.CurrentEvaluacole.LoadSelected();
            // The local save happens before sending, so the assessment survives a failed request.
            mainViewModel.CurrentEvaluacole.SaveInDB(false);

            //obtenemos una instancia de la evaluacole
            Evaluacole evaluacole = mainViewModel.CurrentEvaluacole.GetEvaluacole();

            //Enviamos la evaluacole
            Response response = await apiService.SyncEvaluacole(evaluacole);

            //Validamos si se envio correctamente
            if (!response.IsSuccess)
            {
                await dialogService.ShowMessage("Error", response.Message);
                IsRunning = false;
                IsSendingOrSaving = true;
                return;
            }

            //obtenemos el id como lo retorna la api
            int idEvaluacole = (int)JObject.Parse(response.Result.ToString())["id"];
            mainViewModel.CurrentEvaluacole.Id = idEvaluacole;
            // Stores the server id locally before photos go out, so media upload links to the
            // saved record.
            mainViewModel.CurrentEvaluacole.SaveInDB(true);

            // Positions start at 1, so from = 1 sends every media item.
            bool mediosEnviados = true;
            try
            {
                await enviarImgFrom(1, idEvaluacole);
            }
            catch (Exception)
            {
                mediosEnviados = false;
            }

            // Reloads and saves again after upload so the stored record reflects the state after
            // the photos.
            mainViewModel.CurrentEvaluacole.LoadSelected();
            mainViewModel.CurrentEvaluacole.SaveInDB(true);
            mainViewModel.LoadEvaluacoles();

            await dialogService.ShowMessage("Información", mediosEnviados ? "La evaluación fue enviada" : "La evaluación fue enviada, pero algunas fotografías no se pudieron enviar");

            IsRunning = false;            
            IsSendingOrSaving = true;

            // Returns to the root page only after the confirmation dialog is closed.
            await App.Navigator.PopToRootAsync();
        }

        /// <summary>
        /// Metodo para subir las imagenes de la evaluacole
        /// </summary>
        /// <param name="from">from es en que posición empieza a enviar las imagenes de la lista, si llega fallar (caida de internet) puede continuar desde donde
        /// se dañó, para esto usamos el from, el from va cambiando a medida que se va subiendo correctamente.</param>
        /// <param name="idEvaluacole">sirve para hacer la relación entre Evaluacole-Medios (cuando se sube el medio se guarda en la otra tabla se le pasa este id</param>
        /// <returns></returns>
        private async Task enviarImgFrom(int from, int idEvaluacole, int intentos = 3)
        {
            try
            {
                //forzamos la inicialización del medio (sino tiene medio lo inicializa, y se pone en true)
                mainViewModel.CurrentEvaluacole.InicializarMedios(true);
                //recorrimos cada medio
                int i = 1;
                // i counts positions from 1; items with i below from were already handled and are
                // skipped.
                foreach (MedioItemViewModel med in mainViewModel.CurrentEvaluacole.MediosList)
                {
                    //Si i es menor a from (from se va aumentando con cada medio que se sube, esto para mantener un control de lo subido) se salta este medio
                    //y pasa al siguiente.
                    if (i < from)
                    {
                        //saltar medio
                        i++;
                        continue;
                    }

                    //si el medio tiene una imagen la sube
                    if (med.UrlImg != null && med.UrlImg != "" && med.Stream != null)
                    {
                        //obtenemos el nombre de la imagen como el servidor lo soporta.
                        string name = NamingImage(mainViewModel.CurrentEvaluacole.Codigome, med.Tipo);
                        //enviamos la imgane al servidor y obtenemos la url
                        Response imageResponse = await apiService.SetImage(med.Stream, name);
                        if (!imageResponse.IsSuccess || imageResponse.Result == null)
                        {
                            throw new Exception(imageResponse.Message);
                        }
                        //Extraemos el id de la imagen como lo retorna la api
                        int idImagen = (int)JObject.Parse(imageResponse.Result.ToString())["upload"];
                        //Enviamos el medio (text, audio, video, imagen, id de la imagen) y el id Evaluacole para relacionar.
                        Response medioResponse = await apiService.SetMedioTemporal(idEvaluacole, med.Comentario, idImagen, med.Tipo);
                        if (!medioResponse.IsSuccess)
                        {
                            throw new Exception(medioResponse.Message);
                        }
                    }
                    //aumentar from
                    from++;
                    i++;
                }
            }
            /// Si llega saltar una excepción en falso (puede fallar por que no tiene buena conexión) se llama nuevamente la función para que 
            /// envie lo faltante, usando el nuevo from, para repartir desde donde se quedó.
            catch (Exception)
            {
                // The retry is awaited; after the third failure of one send the error goes to the
                // caller.
                if (--intentos == 0)
                {
                    throw;
                }
                await enviarImgFrom(from, idEvaluacole, intentos);
            }
        }

        public ICommand ViewSummaryEvaluationCommand
        {
            get { return new RelayCommand(ViewSummaryEvaluation); }
        }

        async void ViewSummaryEvaluation()
        {
            await App.Navigator.PushAsync(new ViewDetailEvaluationPage());
        }

        public ICommand SaveEvaluacoleCommand
        {
            get { return new RelayCommand(SaveEvaluacole); }
        }

        async void SaveEvaluacole()
        {
            IsRunning = true;

            mainViewModel.CurrentEvaluacole.LoadSelected();
            mainViewModel.CurrentEvaluacole.SaveInDB(false);
            mainViewModel.LoadEvaluacoles();
            

            await dialogService.ShowMessage("Información", "La evaluación fue guardada localmente");

            IsRunning = false;           
        }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the server file name from the school code and the section label. Example: code
        /// "X", tipo "Pabellón Principal  - Lado izquierdo" gives "X-P -3.jpg" after both
        /// replacements. Replacements run in order, and text that matches none stays as it is.
        /// </summary>
        private string NamingImage(string me, string tipo)
        {
            tipo = tipo.Replace("Pabellón ", "");
            tipo = tipo.Replace("Principal ", "P ");
            tipo = tipo.Replace(" - Esquema distribución de pabellones", "-A");
            tipo = tipo.Replace(" - Fotografía a muro perimetral", "-B");
            tipo = tipo.Replace(" - Vista isométrica incluyendo fachada frontal", "-1");
            tipo = tipo.Replace(" - Lado posterior", "-2");
            tipo = tipo.Replace(" - Lado izquierdo", "-3");
            tipo = tipo.Replace(" - Lado derecho", "-4");
            tipo = tipo.Replace(" - Techo desde exterior", "-5");
            tipo = tipo.Replace(" - Techo desde interior", "-6");
            tipo = tipo.Replace(" - Interna salon típico", "-7");
            tipo = tipo.Replace(" - Daños en la edificación (en caso de existir)", "-8");            
            return me + "-" + tipo + ".jpg";
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new
                PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
