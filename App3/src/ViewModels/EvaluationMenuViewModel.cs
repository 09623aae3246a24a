using App3.Models;
using App3.Pages;
using App3.Services;
using System;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Plugin.Media.Abstractions;
using Plugin.Media;
using Newtonsoft.Json.Linq;

namespace App3.ViewModels
{
    public class EvaluationMenuViewModel : INotifyPropertyChanged
    {
        DialogService dialogService;

        ApiService apiService;

        MainViewModel mainViewModel;

        NetService netService;

        DataService dataService;


        //Avance
        bool isRunning;
        bool isSendingOrSaving;
        public event PropertyChangedEventHandler PropertyChanged;
        public bool IsRunning
        {
            set
            {
                this.isRunning = value;
                OnPropertyChanged("IsRunning");
            }
            get { return this.isRunning; }
        }
        public bool IsSendingOrSaving
        {
            set
            {
                this.isSendingOrSaving = value;
                OnPropertyChanged("IsSendingOrSaving");
            }
            get { return this.isSendingOrSaving; }
        }

        public EvaluationMenuViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();
            apiService = new ApiService();
            dialogService = new DialogService();
            dataService = new DataService();
            netService = new NetService();
            IsRunning = false;
            // True means idle. It is cleared only while SyncEvaluation sends.
            IsSendingOrSaving = true;
        }

        //SAVE EVALUATION
        public ICommand SyncEvaluationCommand
        {
            get
            {
                return new RelayCommand(SyncEvaluation);
            }
        }

        /// <summary>
        /// Each section must be validated in this order. The first one that fails shows its message
        /// and stops the sync, and nothing is saved.
        /// </summary>
        async void SyncEvaluation()
        {
            //comprobamos que las secciones requeridas estén validadas
            //Localización
            if (!mainViewModel.CurrentEvaluation.ValidateLocation)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Localización");
                IsSendingOrSaving = true;
                return;
            }

            //Identificación de la evaluación
            if (!mainViewModel.CurrentEvaluation.ValidateEvaluationIdentity)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Identificación de la evaluación");
                IsSendingOrSaving = true;
                return;

            }
            //Identificación del edificio
            if (!mainViewModel.CurrentEvaluation.ValidateBuildingIdentity)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Identificación del edificio");
                IsSendingOrSaving = true;
                return;
            }

            //Descripción del edificio
            if (!mainViewModel.CurrentEvaluation.ValidateBuildingDescription)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Descripción del edificio");
                IsSendingOrSaving = true;
                return;
            }

            //Riesgo externo
            if (!mainViewModel.CurrentEvaluation.ValidateRiesgoExterno)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Riesgo Externo");
                IsSendingOrSaving = true;
                return;
            }

            //Daños del edificio
            if (!mainViewModel.CurrentEvaluation.ValidateDanoEdificio)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Daños del edificio");
                IsSendingOrSaving = true;
                return;
            }

            //Usabilidad
            if (!mainViewModel.CurrentEvaluation.ValidateUsabilidad)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Habitabilidad del edificio");
                IsSendingOrSaving = true;
                return;
            }

            //Recomendación
            if (!mainViewModel.CurrentEvaluation.ValidateRecomendaciones)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Recomendaciones");
                IsSendingOrSaving = true;
                return;
            }

            //FOTOS
            if (!mainViewModel.CurrentEvaluation.ValidateMedia)
            {
                await dialogService.ShowMessage("Advertencia", "Complete y valide la sección Fotografías y otros Recursos");
                IsSendingOrSaving = true;
                return;
            }

            //Validamos que esté conectado a internet, para enviar evaluación
            var isconnected = netService.IsConnected();
            // This check runs only after every section passes. The flags have not been changed
            // yet, so nothing is reset before returning.
            if (!isconnected)
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet. Guarde la evaluación he intente más tarde.");
                return;
            }

            //Si está todo bien, guardamos la evaluación, como pendiente de enviar al servidor, hasta recibir la confirmación del envio //
            //Si ya se había guardado, se reemplaza lo que existía
            IsRunning = true;
            // IsSendingOrSaving is false only while a send is in progress. Every exit after this
            // point sets it back to true.
            IsSendingOrSaving = false;

            // This loads the selected values into the evaluation before it is serialized and
            // copied.
            mainViewModel.CurrentEvaluation.LoadSelected();

            //Guardamos en el telefono primero
            SaveInDB(false);

            //Luego de guardar en el telefono, editamos la info para enviarsela al servidor
            //Cargamos la estructura de la evaluación, pero con el TIPO EVALUATION
            var evalu = new Evaluation();
            evalu.TipoEvaluacion_id = mainViewModel.CurrentEvaluation.TipoEvaluacion_id;
            // The server assigns the identifier. It is read back from the response below.
            evalu.Identificador = null;
            evalu.Evaluador_id = mainViewModel.CurrentEvaluation.Evaluador_id;
            evalu.FechaInspeccion = mainViewModel.CurrentEvaluation.FechaInspeccion;
            evalu.Grupo_id = mainViewModel.CurrentEvaluation.Grupo_id;
            evalu.Grupo = mainViewModel.CurrentEvaluation.Grupo;
            evalu.Evaluador = mainViewModel.CurrentEvaluation.Evaluador;
            evalu.TipoDesastre = mainViewModel.CurrentEvaluation.TipoDesastre;
            evalu.OtroDesastre = mainViewModel.CurrentEvaluation.OtroDesastre;
            evalu.Evaluador = mainViewModel.CurrentEvaluation.Evaluador;
            evalu.Edificio = mainViewModel.CurrentEvaluation.Edificio;
            evalu.Edificio.EvaluacionPrevia_id = 0;

            evalu.DetalleEvaluation = mainViewModel.CurrentEvaluation.DetalleEvaluation;

            // Type 1 sends only the R sections and type 2 only the D sections, clearing the other
            // pair. Any other type sends neither pair as set here.
            if (evalu.TipoEvaluacion_id == 1)
            {
                evalu.RRiesgoExterno = mainViewModel.CurrentEvaluation.RRiesgoExterno;
                evalu.RDanoEdificio = mainViewModel.CurrentEvaluation.RDanoEdificio;
                evalu.DRiesgoExterno = null;
                evalu.DDanosEdificio = null;
            }
            else if (evalu.TipoEvaluacion_id == 2)
            {
                evalu.RRiesgoExterno = null;
                evalu.RDanoEdificio = null;
                evalu.DRiesgoExterno = mainViewModel.CurrentEvaluation.DRiesgoExterno;
                evalu.DDanosEdificio = mainViewModel.CurrentEvaluation.DDanosEdificio;
            }

            evalu.Usabilidad = mainViewModel.CurrentEvaluation.Usabilidad;
            evalu.Recomendaciones = mainViewModel.CurrentEvaluation.Recomendaciones;

            //Lamamos al servicio para enviar la evaluación al servidor
            var resultado = await apiService.SyncEvaluation(evalu);
            // On failure the phone copy from the first save stays marked as not sent.
            if (!resultado.IsSuccess)
            {
                await dialogService.ShowMessage("Error", resultado.Message);
                IsRunning = false;
                IsSendingOrSaving = true;
                return;
            }

            //Actualizamos el Id del bien para las posteriores actualizaciones
            var json = JObject.Parse(resultado.Result.ToString());
            int idEvaluation = (int)json["id"];
            string identificador = (string)json["identificador"];

            mainViewModel.CurrentEvaluation.Identificador = identificador; 
            // The server id is stored before saving, so SaveInDB writes it as IdGlobal and later
            // syncs can refer to the same server record.
            mainViewModel.CurrentEvaluation.Id = idEvaluation; //Id tabla edificios_inspeccionesd_daniod

            // Photos are sent only after the server id is known, because each one is linked to
            // that id.
            bool mediosEnviados = true;
            try
            {
                await enviarImgFrom(1, idEvaluation);
            }
            catch (Exception)
            {
                mediosEnviados = false;
            }


            //GUARDAR LOCALMENTE SEGÚN LO ESTADO DEL ENVÍO
            //Guardamos localmente la evaluación
            mainViewModel.CurrentEvaluation.LoadSelected();
            // The second save overwrites the same local record, now with Send true and the server
            // id.
            SaveInDB(true); //Con que ya esté en la base de datos global, ya estará creada, solamente se le actualizan los valores
            mainViewModel.LoadEvaluations(); //Cargamos las evaluaciones a nivel local

            await dialogService.ShowMessage("Información", mediosEnviados ? "La evaluación fue enviada" : "La evaluación fue enviada, pero algunas fotografías no se pudieron enviar");

            //Finalizamos secuencia
            IsRunning = false;
            IsSendingOrSaving = true;
            // The user returns to the root page only after a send succeeds.
            await App.Navigator.PopToRootAsync();
        }

        /// <summary>
        /// Uploads the photos of the current evaluation and links each one to the server evaluation
        /// idEvaluation. from is the 1-based position in MediosList where uploading resumes;
        /// earlier positions are skipped.
        /// </summary>
        private async Task enviarImgFrom(int from, int idEvaluation, int intentos = 3)
        {
            try
            {
                // The media list is rebuilt before iterating, so that each item's Stream is
                // available for upload.
                mainViewModel.CurrentEvaluation.InicializarMedios(true);

                int medioCounter = 1;
                foreach (var item in mainViewModel.CurrentEvaluation.MediosList) //Foreach para todos los medios
                {
                    if (medioCounter >= from)
                    {
                        // Only items with a non-empty UrlImg and a loaded Stream are uploaded.
                        // Others still advance from.
                        if (item.UrlImg != null && item.UrlImg != "" && item.Stream != null)
                        {
                            // subir a server
                            var imageResponse = await apiService.SetImage(item.Stream, "Evaluacion1.jpg");
                            var uploadJson = JObject.Parse(imageResponse.Result.ToString());
                            // This is the server id of the stored file, which SetMedio needs in
                            // order to tie the file to the evaluation.
                            var medioServidor = (int)uploadJson["upload"]; // id del medio en el servidor

                            //subirRelacion de medio y estructura
                            var responseRelation = await apiService.SetMedio(idEvaluation, item.Comentario, medioServidor, item.Tipo);
                            if (!responseRelation.IsSuccess)
                            {
                                throw new Exception(responseRelation.Message);
                            }
                        }
                        from++;
                    }
                    medioCounter++;
                }
            }
            catch (Exception)
            {
                // from has already been advanced past every item that finished, so a retry resumes
                // at the item that threw. For example, if the 3rd item fails, from is 3 and items
                // 1 and 2 are not sent again. After the third failure of one send the exception
                // reaches the caller.
                if (--intentos == 0)
                {
                    throw;
                }
                await enviarImgFrom(from, idEvaluation, intentos);
            }
           
        }

        public ICommand ViewSummaryEvaluationCommand
        {
            get
            {
                return new RelayCommand(ViewSummaryEvaluation);
            }
        }
        async void ViewSummaryEvaluation()
        {
            //Mostramos la evaluación para que el usuario la repase otra vez
            await App.Navigator.PushAsync(new ViewDetailEvaluationPage());
        }
        //SAVE IN DB
        public ICommand SaveEvaluationCommand
        {
            get
            {
                return new RelayCommand(SaveEvaluation);
            }
        }

        /// <summary>
        /// This saves only on the phone, with Send false. It needs no validation or connection.
        /// </summary>
        async void SaveEvaluation()
        {
            IsRunning = true;
            mainViewModel.CurrentEvaluation.LoadSelected();
            //Guardamos unicamente en la base de datos local
            SaveInDB(false);
            mainViewModel.LoadEvaluations(); //Cargamos las evaluaciones a nivel local
            
            await dialogService.ShowMessage("Información", "La evaluación fue guardada localmente");
            IsRunning = false;
        }

        /// <summary>
        /// Builds the local record from the current evaluation and its media and hands it to the
        /// data service. IdLocal picks the local record, and an existing one is replaced. isSend
        /// sets the Send flag. ImgGlobal is always written as false here.
        /// </summary>
        private void SaveInDB(bool isSend)
        {

            var jsonEvaluation = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluation.GetEvaluation());
            var jsonMedios = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluation.LocalMedios);

            // IdGlobal holds the server id. It is whatever Id the current evaluation has,
            // including before the first successful send.
            var newLocalEvaluationJson = new EvaluationJson
            {
                Id = mainViewModel.CurrentEvaluation.IdLocal,
                IdGlobal = mainViewModel.CurrentEvaluation.Id, //Id del servidor
                IdUser = mainViewModel.CurrentEvaluation.Evaluador_id,
                Json = jsonEvaluation.ToString(),
                JsonMedios = jsonMedios.ToString(),
                Send = isSend,
                ImgGlobal = false,

            };

            //Sincronizamos con el servidor local
            dataService.UpdateLocalEvaluation(newLocalEvaluationJson);
        }
        //Esto es para visualizar lo que pasa en el data binding
        public void OnPropertyChanged(string propertyName)
        {
            //Si el evento se ha disparado
            if (PropertyChanged != null)
            {
                //Manejamos el evento con el handler existente
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
