/*
 * Holds the editable state of one report for a form page: up to five image slots, location, sender
 * details and the report time. It turns these into two payloads: a local JSON record and a server
 * request. SaveReport stores a JSON snapshot locally as unsent. SyncReport first validates the
 * form and checks connectivity. It then stores the report locally as unsent, sends the request,
 * and stores it again as sent with the server id. Finally it uploads each selected image stream
 * and links it to that id. The image commands must fill the FileImgN streams before SyncReport
 * runs, because only non-null streams are uploaded.
 */
using App3.Models;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// Extends the Reporte model, so the report's data properties (Id, IdLocal, Comentarios,
    /// UrlImg1..5 and so on) live on this view model and are bound directly by the page.
    /// </summary>
    public class ReportViewModel : Reporte
    {
        #region Services

        /// <summary>
        /// Each service field gets a new instance in the constructor, so this view model does not
        /// share service state with other view models through these fields.
        /// </summary>
        private DataService dataService;

        private DialogService dialogService;

        /// <summary>
        /// Shared by every take and pick command; after each call its ImgFile, UrlImg and
        /// ImageSource describe the most recent image.
        /// </summary>
        private CameraService cameraService;

        private NavigationService navigationService;

        private NetService netService;

        private ApiService apiService;

        #endregion

        #region ViewModels

        /// <summary>
        /// Obtained through MainViewModel.GetInstance(). It supplies CurrentReport, which is the
        /// object serialized in the save and sync steps, plus IdDevice and LoadReports.
        /// </summary>
        private MainViewModel mainViewModel;

        #endregion

        #region Attributes

        /// <summary>
        /// Preview images for the five slots; ImageSource1 is also the value SyncReport checks to
        /// require at least one photo.
        /// </summary>
        private ImageSource imageSource1;
        private ImageSource imageSource2;
        private ImageSource imageSource3;
        private ImageSource imageSource4;
        private ImageSource imageSource5;

        /// <summary>
        /// Visibility flags for slots 2 to 5, which start hidden; slot 1 has no flag here. AddImage
        /// opens them in order.
        /// </summary>
        private bool stackImg2 = false;
        private bool stackImg3 = false;
        private bool stackImg4 = false;
        private bool stackImg5 = false;
        /// <summary>
        /// True until AddImage opens the fifth slot; nothing in this class sets it back to true.
        /// </summary>
        private bool btnAddNewImg = true;

        private double coordenadaX;
        private double coordenadaY;

        private string direccion;

        /// <summary>
        /// Open streams of the chosen images, one per slot. A non-null stream is what makes
        /// SyncReport upload that slot; the delete commands set them back to null.
        /// </summary>
        public Stream FileImg1;
        public Stream FileImg2;
        public Stream FileImg3;
        public Stream FileImg4;
        public Stream FileImg5;

        #endregion

        #region Properties

        /// <summary>
        /// Each property below stores its backing field and then raises OnPropertyChanged with its
        /// own name, so bindings on the page refresh.
        /// </summary>
        public double CoordenadaX
        {
            get
            {
                return coordenadaX;

            }
            set
            {
                coordenadaX = value;
                OnPropertyChanged("CoordenadaX");
            }
        }

        public double CoordenadaY
        {
            get
            {
                return coordenadaY;
            }
            set
            {
                coordenadaY = value;
                OnPropertyChanged("CoordenadaY");
            }
        }
        public string Direccion
        {
            get
            {
                return direccion;
            }
            set
            {
                direccion = value;
                OnPropertyChanged("Direccion");
            }
        }
        public ImageSource ImageSource1
        {
            get
            {
                return imageSource1;
            }
            set
            {
                imageSource1 = value;
                OnPropertyChanged("ImageSource1");
            }
        }

        public ImageSource ImageSource2
        {
            get
            {
                return imageSource2;
            }
            set
            {
                imageSource2 = value;
                OnPropertyChanged("ImageSource2");
            }
        }

        public ImageSource ImageSource3
        {
            get
            {
                return imageSource3;
            }
            set
            {
                imageSource3 = value;
                OnPropertyChanged("ImageSource3");
            }
        }

        public ImageSource ImageSource4
        {
            get
            {
                return imageSource4;
            }
            set
            {
                imageSource4 = value;
                OnPropertyChanged("ImageSource4");
            }
        }

        public ImageSource ImageSource5
        {
            get
            {
                return imageSource5;
            }
            set
            {
                imageSource5 = value;
                OnPropertyChanged("ImageSource5");
            }
        }

        public bool StackImg2
        {
            get { return stackImg2; }
            set
            {
                stackImg2 = value;
                OnPropertyChanged("StackImg2");
            }
        }

        public bool StackImg3
        {
            get { return stackImg3; }
            set
            {
                stackImg3 = value;
                OnPropertyChanged("StackImg3");
            }
        }

        public bool StackImg4
        {
            get { return stackImg4; }
            set
            {
                stackImg4 = value;
                OnPropertyChanged("StackImg4");
            }
        }

        public bool StackImg5
        {
            get { return stackImg5; }
            set
            {
                stackImg5 = value;
                OnPropertyChanged("StackImg5");
            }
        }

        public bool BtnAddNewImg
        {
            get { return btnAddNewImg; }
            set
            {
                btnAddNewImg = value;
                OnPropertyChanged("BtnAddNewImg");
            }
        }


        /// <summary>
        /// Busy flag for the page, set during SaveReport and SyncReport. Validation failures in
        /// SyncReport return before it is set.
        /// </summary>
        private bool isRunning;
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
        }

        /// <summary>
        /// Time of day picked separately from FechaReporte. The save and sync steps add its hours,
        /// minutes and seconds to FechaReporte.Date. The field is public, so writing it directly
        /// skips the change notification.
        /// </summary>
        public TimeSpan horaReporte;
        public TimeSpan HoraReporte
        {
            get { return horaReporte; }
            set
            {
                horaReporte = value;
                OnPropertyChanged("HoraReporte");
            }
        }
        #endregion


        /// <summary>
        /// Copies only the report's data fields into a plain Reporte, leaving out streams, image
        /// sources and services. The JSON written to the local store therefore holds just these
        /// values.
        /// </summary>
        public Reporte GetReporte()
        {
            return new Reporte
            {
                Id = Id,
                Identificador = Identificador,
                IdLocal = IdLocal,
                Direccion = Direccion,
                Comentarios = Comentarios,
                CoordenadaX = CoordenadaX,
                CoordenadaY = CoordenadaY,
                FechaReporte = FechaReporte,
                EmailRemitente = EmailRemitente,
                NombreRemitente = NombreRemitente,
                TelefonoRemitente = TelefonoRemitente,
                UrlImg1 = UrlImg1,
                UrlImg2 = UrlImg2,
                UrlImg3 = UrlImg3,
                UrlImg4 = UrlImg4,
                UrlImg5 = UrlImg5,


            };
        }

        /// <summary>
        /// Builds the server payload, taking IdDevice from mainViewModel. It has no Id, IdLocal or
        /// image URLs, because images are uploaded afterwards and linked by the id the server
        /// returns.
        /// </summary>
        public ReportRequest GetReporteRequest()
        {
            return new ReportRequest()
            {

                Identificador = Identificador,
                IdDevice = mainViewModel.IdDevice,
                Direccion = Direccion,
                Comentarios = Comentarios,
                CoordenadaX = CoordenadaX,
                CoordenadaY = CoordenadaY,
                FechaReporte = FechaReporte,
                EmailRemitente = EmailRemitente,
                NombreRemitente = NombreRemitente,
                TelefonoRemitente = TelefonoRemitente,
            };
        }

        /// <summary>
        /// All services are created directly rather than injected; mainViewModel must be available
        /// through GetInstance by the time this view model is constructed.
        /// </summary>
        public ReportViewModel()
        {
            this.dataService = new DataService();
            dialogService = new DialogService();
            cameraService = new CameraService();
            navigationService = new NavigationService();
            apiService = new ApiService();
            netService = new NetService();
            mainViewModel = MainViewModel.GetInstance();            
        }

        #region Commands

        /// <summary>
        /// Each command getter returns a new RelayCommand on every read, wrapping one private
        /// method with no can-execute check.
        /// </summary>
        public ICommand GetLocalizacionCommand
        {
            get { return new RelayCommand(GetLocalizacion); }
        }

        /// <summary>
        /// Pushes the map page straight onto App.Navigator, unlike SetPageGeolication, which
        /// navigates by name through navigationService and catches failures.
        /// </summary>
        private async void GetLocalizacion()
        {
            await App.Navigator.PushAsync(new GeolocationMapPage());
        }

        public ICommand AddNewImageCommand
        {
            get { return new RelayCommand(AddImage); }
        }

        /// <summary>
        /// Reveals the first hidden slot in the order 2, 3, 4, 5, one per call. For example, with
        /// slots 2 and 3 shown, a call opens slot 4. Opening slot 5 also hides the add button, and
        /// once all are shown a call does nothing. Deleting an image does not hide its slot again.
        /// </summary>
        private void AddImage()
        {
            if (!StackImg2)
            {
                StackImg2 = true;
                return;
            }
            if (!StackImg3)
            {
                StackImg3 = true;
                return;
            }
            if (!StackImg4)
            {
                StackImg4 = true;
                return;
            }
            if (!StackImg5)
            {
                StackImg5 = true;
                BtnAddNewImg = false;
                return;
            }
        }

        public ICommand SaveReportCommand
        {
            get { return new RelayCommand(SaveReport); }
        }

        /// <summary>
        /// Saves locally without contacting the server. Every read and write here goes to
        /// mainViewModel.CurrentReport, not to this instance's own properties.
        /// </summary>
        private async void SaveReport()
        {
            IsRunning = true;

            var report = mainViewModel.CurrentReport;
            // Keeps only the date part and adds the picked time. For example, a date with time
            // 14:30:05 becomes that day at midnight plus 14 h 30 min 5 s; milliseconds of
            // HoraReporte are dropped.
            report.FechaReporte = mainViewModel.CurrentReport.FechaReporte.Date + new TimeSpan(
                        mainViewModel.CurrentReport.HoraReporte.Hours,
                        mainViewModel.CurrentReport.HoraReporte.Minutes,
                        mainViewModel.CurrentReport.HoraReporte.Seconds);

            var result = JsonConvert.SerializeObject(mainViewModel.CurrentReport.GetReporte());
            SaveInDB(result);

            // Reloads the report list so it shows the updated local record before the confirmation
            // dialog.
            mainViewModel.LoadReports();

            await dialogService.ShowMessage("Información", "El reporte fue guardado");

            IsRunning = false;
        }

        /// <summary>
        /// Overwrites the local record keyed by CurrentReport.IdLocal, with the server id in
        /// IdGlobal and Send false. The callers pass an already serialized JSON string, so ToString
        /// returns it unchanged.
        /// </summary>
        private void SaveInDB(object request)
        {
            var reporteJson = new ReporteJson()
            {
                Id = mainViewModel.CurrentReport.IdLocal,
                IdGlobal = mainViewModel.CurrentReport.Id,
                Json = request.ToString(),
                Send = false
            };
            dataService.UpdateLocalReport(reporteJson);
        }

        /// <summary>
        /// Same as SaveInDB, but with Send set to true. SyncReport calls it only after the server
        /// has returned an id.
        /// </summary>
        private void SaveInDBAsSend(object request)
        {
            var reporteJson = new ReporteJson()
            {
                Id = mainViewModel.CurrentReport.IdLocal,
                IdGlobal = mainViewModel.CurrentReport.Id,
                Json = request.ToString(),
                Send = true
            };
            dataService.UpdateLocalReport(reporteJson);
        }

        public ICommand SyncReportCommand
        {
            get { return new RelayCommand(SyncReport); }
        }

        /// <summary>
        /// Checks run in this order, and the first failure shows a warning and returns: photo 1,
        /// sender name, email, phone, location, then connectivity. Only after all pass is IsRunning
        /// set and anything stored or sent.
        /// </summary>
        private async void SyncReport()
        {

            if (ImageSource1 == null)
            {
                await dialogService.ShowMessage("Advertencia", "Seleccione o tome un fotografía");
                return;
            }

            if (string.IsNullOrEmpty(NombreRemitente))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el nombre del remitente");
                return;
            }

            if (string.IsNullOrEmpty(EmailRemitente))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el email del remitente");
                return;
            }

            if (string.IsNullOrEmpty(TelefonoRemitente))
            {
                await dialogService.ShowMessage("Advertencia", "Ingrese el teléfono del remitente");
                return;
            }

            // The location counts as missing only when both coordinates are exactly 0 and the
            // address is null or empty. A point with just one coordinate at 0, or any address
            // text, passes.
            if (CoordenadaX == 0 && CoordenadaY == 0 && string.IsNullOrEmpty(Direccion))
            {
                await dialogService.ShowMessage("Advertencia", "Registre una localización por Coordenadas o Dirección");
                return;
            }

            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Esta operación sólo se puede efectuar con conexión a internet. Guarde el reporte he intente más tarde.");
                return;
            }

            IsRunning = true;



            // Placeholder identifier kept in the unsent local record until the server response
            // supplies the real one.
            Identificador = "No asignado";
            // Same date-plus-time combination as in SaveReport, but applied to this instance's
            // FechaReporte and HoraReporte.
            FechaReporte = FechaReporte.Date + new TimeSpan(
                        HoraReporte.Hours,
                        HoraReporte.Minutes,
                        HoraReporte.Seconds);

            // Only null is replaced by a single space; an empty string is sent as it is.
            if (Direccion == null)
            {
                Direccion = " ";
            }
            if (Comentarios == null)
            {
                Comentarios = " ";
            }

            // The report is stored locally, still unsent, and the list reloaded before the request
            // is made. It is marked sent below only once the server accepted it.
            var result = JsonConvert.SerializeObject(mainViewModel.CurrentReport.GetReporte());
            SaveInDB(result);
            mainViewModel.LoadReports();

            // Built from this instance's fields after the local save, so the request carries the
            // placeholder Identificador.
            ReportRequest request = GetReporteRequest();

            var response = await apiService.SyncReport(request);
            

            // On failure the local record stays with Send false, showing as unsent in the reloaded
            // list, and the page stays open.
            if (!response.IsSuccess) {
                await dialogService.ShowMessage("Error", response.Message);
                IsRunning = false;
                return;
            }

            // The response result is read as a JSON object with an integer "id" and a string
            // "identificador". These are written onto this instance, and the report is then
            // serialized again from CurrentReport and stored as sent.
            JObject jsonResult = JObject.Parse(response.Result.ToString());
            int id = (int)jsonResult["id"];
            string identificador = (string)jsonResult["identificador"];

            Id = id;
            Identificador = identificador;
            result = JsonConvert.SerializeObject(mainViewModel.CurrentReport.GetReporte());
            SaveInDBAsSend(result);

            mainViewModel.LoadReports();

            // Images are uploaded one slot at a time from 1 to 5, after the report is already
            // stored as sent. An exception in one slot stops the later slots, and this code does
            // not retry them.
            try
            {


                var config = DependencyService.Get<IConfig>();

                Stream img1 = null;
                Stream img2 = null;
                Stream img3 = null;
                Stream img4 = null;
                Stream img5 = null;

                if (FileImg1 != null)
                {
                    // Reads a stream from CurrentReport.UrlImg1 and stores it on CurrentReport.
                    // The upload itself sends this instance's FileImg1 stream from the picker.
                    img1 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg1);
                    mainViewModel.CurrentReport.FileImg1 = img1;
                    var responseImg1 = await apiService.SetImage(FileImg1, "Reporte1.jpg");

                    // The upload response is read as JSON with an "upload" string.
                    // SetMediaRelation then links that value to the report id returned by the sync
                    // call, with a single space as its second argument.
                    JObject jsonResult2 = JObject.Parse(responseImg1.Result.ToString());
                    string img1BFS = (string)jsonResult2["upload"];

                    var responseImgRel = await apiService.SetMediaRelation(id, " ", img1BFS);
                }

                if (FileImg2 != null)
                {
                    // Same sequence as slot 1: a path stream is stored on CurrentReport, FileImg2
                    // is uploaded, and the returned "upload" value is linked to the report id.
                    img2 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg2);
                    mainViewModel.CurrentReport.FileImg2 = img2;
                    var responseImg2 = await apiService.SetImage(FileImg2, "Reporte2.jpg");
                    JObject jsonResult2 = JObject.Parse(responseImg2.Result.ToString());
                    string img2BFS = (string)jsonResult2["upload"];

                    var responseImgRel = await apiService.SetMediaRelation(id, " ", img2BFS);
                }

                if (FileImg3 != null)
                {
                    // Same sequence as slot 1, for the third image.
                    img3 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg3);
                    mainViewModel.CurrentReport.FileImg3 = img3;
                    var responseImg3 = await apiService.SetImage(FileImg3, "Reporte3.jpg");

                    JObject jsonResult2 = JObject.Parse(responseImg3.Result.ToString());
                    string img3BFS = (string)jsonResult2["upload"];

                    var responseImgRel = await apiService.SetMediaRelation(id, " ", img3BFS);
                }

                if (FileImg4 != null)
                {
                    // Same sequence as slot 1, for the fourth image.
                    img4 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg4);
                    mainViewModel.CurrentReport.FileImg4 = img4;
                    var imgResp4 = await apiService.SetImage(FileImg4, "Reporte4.jpg");
                    JObject jsonResult2 = JObject.Parse(imgResp4.Result.ToString());
                    string img4BFS = (string)jsonResult2["upload"];

                    var responseImgRel = await apiService.SetMediaRelation(id, " ", img4BFS);
                }

                if (FileImg5 != null)
                {
                    // Same sequence as slot 1, for the fifth image.
                    img5 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg5);
                    mainViewModel.CurrentReport.FileImg5 = img5;
                    var imgResp5 = await apiService.SetImage(FileImg5, "Reporte5.jpg");
                    JObject jsonResult2 = JObject.Parse(imgResp5.Result.ToString());
                    string img5BFS = (string)jsonResult2["upload"];

                    var responseImgRel = await apiService.SetMediaRelation(id, " ", img5BFS);
                }

                config = null;
            }
            catch (Exception ex)
            {
                // Shows the exception text and stays on the page. The report itself is already
                // stored as sent with its server id.
                await dialogService.ShowMessage("Error", ex.Message);
                IsRunning = false;
                return;
            }


            // Reached only after every selected image is uploaded and linked. The page is closed
            // only after the dialog is awaited.
            await dialogService.ShowMessage("Información", "Su reporte fue enviado");

            IsRunning = false;

            await App.Navigator.PopAsync();

        }

        public ICommand SetPageGeolicationCommand
        {
            get { return new RelayCommand(SetPageGeolication); }
        }

        /// <summary>
        /// Any exception from navigating by name is reported as geolocation being off.
        /// ConfigureAwait(true) resumes on the captured context, so the dialog is shown from the
        /// same context as the navigation call.
        /// </summary>
        private async void SetPageGeolication()
        {
            try
            {
                await navigationService.Navigate("GeolocationMapPage").ConfigureAwait(true);
            }
            catch (Exception)
            {				
                await dialogService.ShowMessage("Información", "Active la geolocalización desde su dispositivo");
            }
         
        }

        #region ImgPickers

        public ICommand TakeImg1Command
        {
            get { return new RelayCommand(TakeImg1); }
        }

        public ICommand PickImg1Command
        {
            get { return new RelayCommand(PickImg1); }
        }
        public ICommand DeleteImg1Command
        {
            get { return new RelayCommand(DeleteImg1); }
        }


        /// <summary>
        /// After the picker returns, the slot changes only when cameraService.ImgFile is not null;
        /// otherwise the previous image stays. The clear-then-set order raises a change for the
        /// empty values before the new ones.
        /// </summary>
        private async void PickImg1()
        {
            await cameraService.PickPhoto();

            if(cameraService.ImgFile != null) { 
            FileImg1 = null;
            UrlImg1 = "";
            ImageSource1 = null;

            UrlImg1 = cameraService.UrlImg;
            ImageSource1 = cameraService.ImageSource;
            // Opens a stream that stays stored in FileImg1 until SyncReport uploads it or another
            // image replaces it.
            FileImg1 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Takes a photo under the given folder and slot file name, then fills slot 1 exactly as
        /// PickImg1 does.
        /// </summary>
        private async void TakeImg1()
        {

			await cameraService.TakePhoto("ReportesCiu", "Reporte1.jpg");
         
            if (cameraService.ImgFile != null)
            {
                FileImg1 = null;
                UrlImg1 = "";
                ImageSource1 = null;

                UrlImg1 = cameraService.UrlImg;
                ImageSource1 = cameraService.ImageSource;
                FileImg1 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Clears slot 1 but leaves it visible. With ImageSource1 null, SyncReport refuses to send
        /// until a new photo is set.
        /// </summary>
        private async void DeleteImg1()
        {
            FileImg1 = null;
            UrlImg1 = "";
            ImageSource1 = null;
        }


        //Img2
        public ICommand TakeImg2Command
        {
            get { return new RelayCommand(TakeImg2); }
        }

        public ICommand PickImg2Command
        {
            get { return new RelayCommand(PickImg2); }
        }
        public ICommand DeleteImg2Command
        {
            get { return new RelayCommand(DeleteImg2); }
        }


        /// <summary>
        /// Same as TakeImg1 for slot 2, with its own file name.
        /// </summary>
        private async void TakeImg2()
        {

			await cameraService.TakePhoto("ReportesCiu", "Reporte2.jpg");
           

            if (cameraService.ImgFile != null)
            {
                FileImg2 = null;
                UrlImg2 = "";
                ImageSource2 = null;

                UrlImg2 = cameraService.UrlImg;
                ImageSource2 = cameraService.ImageSource;
                FileImg2 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Same as PickImg1 for slot 2.
        /// </summary>
        private async void PickImg2()
        {
            await cameraService.PickPhoto();

            if (cameraService.ImgFile != null)
            {
                FileImg2 = null;
                UrlImg2 = "";
                ImageSource2 = null;

                UrlImg2 = cameraService.UrlImg;
                ImageSource2 = cameraService.ImageSource;
                FileImg2 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Clears slot 2 so SyncReport skips its upload; the slot stays visible and the add button
        /// is unchanged.
        /// </summary>
        private async void DeleteImg2()
        {
            FileImg2 = null;
            UrlImg2 = "";
            ImageSource2 = null;
        }


        //Img3
        public ICommand TakeImg3Command
        {
            get { return new RelayCommand(TakeImg3); }
        }

        public ICommand PickImg3Command
        {
            get { return new RelayCommand(PickImg3); }
        }
        public ICommand DeleteImg3Command
        {
            get { return new RelayCommand(DeleteImg3); }
        }


        /// <summary>
        /// Same as TakeImg1 for slot 3, with its own file name.
        /// </summary>
        private async void TakeImg3()
        {


			await cameraService.TakePhoto("ReportesCiu", "Reporte3.jpg");


            if (cameraService.ImgFile != null)
            {
                FileImg3 = null;
                UrlImg3 = "";
                 ImageSource3 = null;

                UrlImg3 = cameraService.UrlImg;
                 ImageSource3 = cameraService.ImageSource;
                 FileImg3 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Same as PickImg1 for slot 3.
        /// </summary>
        private async void PickImg3()
        {
            await cameraService.PickPhoto();

            if (cameraService.ImgFile != null)
            {
                FileImg3 = null;
                UrlImg3 = "";
                ImageSource3 = null;

                UrlImg3 = cameraService.UrlImg;
                ImageSource3 = cameraService.ImageSource;
                FileImg3 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Clears slot 3 so SyncReport skips its upload.
        /// </summary>
        private async void DeleteImg3()
        {
            FileImg3 = null;
            UrlImg3 = "";
            ImageSource3 = null;
        }


        //Img4
        public ICommand TakeImg4Command
        {
            get { return new RelayCommand(TakeImg4); }
        }

        public ICommand PickImg4Command
        {
            get { return new RelayCommand(PickImg4); }
        }
        public ICommand DeleteImg4Command
        {
            get { return new RelayCommand(DeleteImg4); }
        }


        /// <summary>
        /// Same as TakeImg1 for slot 4, with its own file name.
        /// </summary>
        private async void TakeImg4()
        {


			await cameraService.TakePhoto("ReportesCiu", "Reporte4.jpg");


            if (cameraService.ImgFile != null)
            {
                FileImg4 = null;
                UrlImg4 = "";
                ImageSource4 = null;

                UrlImg4 = cameraService.UrlImg;
                ImageSource4 = cameraService.ImageSource;
                FileImg4 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Same as PickImg1 for slot 4.
        /// </summary>
        private async void PickImg4()
        {
            await cameraService.PickPhoto();

            if (cameraService.ImgFile != null)
            {
                FileImg4 = null;
                UrlImg4 = "";
                ImageSource4 = null;

                UrlImg4 = cameraService.UrlImg;
                ImageSource4 = cameraService.ImageSource;
                FileImg4 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Clears slot 4 so SyncReport skips its upload.
        /// </summary>
        private async void DeleteImg4()
        {
            FileImg4 = null;
            UrlImg4 = "";
            ImageSource4 = null;
        }


        //Img5
        public ICommand TakeImg5Command
        {
            get { return new RelayCommand(TakeImg5); }
        }

        public ICommand PickImg5Command
        {
            get { return new RelayCommand(PickImg5); }
        }
        public ICommand DeleteImg5Command
        {
            get { return new RelayCommand(DeleteImg5); }
        }


        /// <summary>
        /// Same as TakeImg1 for slot 5, with its own file name.
        /// </summary>
        private async void TakeImg5()
        {


			await cameraService.TakePhoto("ReportesCiu", "Reporte5.jpg");


            if (cameraService.ImgFile != null)
            {
                FileImg5 = null;
                UrlImg5 = "";
                ImageSource5 = null;

                UrlImg5 = cameraService.UrlImg;
                ImageSource5 = cameraService.ImageSource;
                FileImg5 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Same as PickImg1 for slot 5.
        /// </summary>
        private async void PickImg5()
        {
            await cameraService.PickPhoto();

            if (cameraService.ImgFile != null)
            {
                FileImg5 = null;
                UrlImg5 = "";
                ImageSource5 = null;

                UrlImg5 = cameraService.UrlImg;
                ImageSource5 = cameraService.ImageSource;
                FileImg5 = cameraService.ImgFile.GetStream();
            }


        }

        /// <summary>
        /// Clears slot 5 so SyncReport skips its upload; BtnAddNewImg stays false once slot 5 was
        /// opened.
        /// </summary>
        private async void DeleteImg5()
        {
            FileImg5 = null;
            UrlImg5 = "";
            ImageSource5 = null;
        }
        #endregion
		

        #endregion
    }
}
