/*
 * Shows one downloadable database as a list item: a progress bar of two star-sized column widths
 * plus a percent label, and a download command that pulls the database part by part. Progress
 * lives in the inherited Downloaded and NoPartes counters. UpdateBarPercent turns them into the
 * three bound properties, and DownloadDB advances them one part at a time. Before downloading,
 * DownloadDB wipes every stored colegio and resets every listed base through the shared
 * MainViewModel, so only one database is held locally at a time.
 */
using System.ComponentModel;
using App3.Models;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class BasesDeDatoItemViewModel : BasesDeDato, INotifyPropertyChanged
    {

        #region Attributes
        private DialogService dialogService;
        private NetService netService;
        private ApiService apiService;
        private DataService dataService;
        /// <summary>
        /// Both lengths start as Auto with value 0, which the getters treat as not yet computed.
        /// </summary>
        private GridLength downloadPercent = new GridLength(0, GridUnitType.Auto);
        private GridLength notDownloadPercent = new GridLength(0, GridUnitType.Auto);
        private MainViewModel mainViewModel;
        public event PropertyChangedEventHandler PropertyChanged;
        private string strDownloadPercent;
        #endregion Attributes

        #region Properties
        public GridLength DownloadPercent
        {
            // When the stored length is still Auto, the getter replaces it with a 70 Auto length
            // and keeps it, so the first read changes the field.
            get
            {
                if (downloadPercent.IsAuto)
                {
                    downloadPercent = new GridLength(70, GridUnitType.Auto);
                }
                return downloadPercent;
            }

            set
            {
                this.downloadPercent = value;
                if (DownloadPercent.Value != downloadPercent.Value)
                {
                    // The double goes through GridLength's implicit conversion from double.
                    DownloadPercent = value.Value;
                }
                OnPropertyChanged("DownloadPercent");
            }
        }

        public GridLength NotDownloadPercent
        {
            get
            {
                if (notDownloadPercent.IsAuto)
                {
                    notDownloadPercent = new GridLength(70, GridUnitType.Auto);
                }
                return notDownloadPercent;
            }

            set
            {
                this.notDownloadPercent = value;
                if (NotDownloadPercent.Value != notDownloadPercent.Value)
                {
                    NotDownloadPercent = value.Value;
                }
                OnPropertyChanged("NotDownloadPercent");
            }
        }

        public string StrDownloadPercent
        {
            get { return strDownloadPercent; }
            set
            {
                strDownloadPercent = value;
                OnPropertyChanged("StrDownloadPercent");
            }
        }
        #endregion Properties

        #region Contructor
        /// <summary>
        /// The bar is computed once here from the inherited counters as they stand at construction;
        /// later changes appear only when UpdateBarPercent runs again.
        /// </summary>
        public BasesDeDatoItemViewModel()
        {
            dialogService = new DialogService();
            netService = new NetService();
            apiService = new ApiService();
            dataService = new DataService();
            mainViewModel = MainViewModel.GetInstance();
            UpdateBarPercent();
        }
        #endregion

        #region Methods/Funtions
        /// <summary>
        /// The steps run in order: connectivity check, confirmation, clearing all colegios and
        /// every base's progress, flagging the options, then the part loop. Progress is saved after
        /// each part, so an exception in part i leaves parts 1 to i-1 stored and Downloaded at i-1.
        /// </summary>
        public async void DownloadDB()
        {

            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para cargar la base de datos");
            }
            else
            {
                if (await dialogService
                 .ShowMessageBool(
                     "Advertencia",
                     "Se borrará la información de las bases de datos descargadas previamente ¿Desea descargar esta base de datos?"))
                {
                    await dialogService.ShowMessage("Información", "Espere un momento");
                    dataService.DeleteColegios();
                    foreach(var item in mainViewModel.BasesDeDatos)
                    {
                        // Every base in the shared list is reset to zero parts and saved, because
                        // the colegios it pointed to were just deleted.
                        item.Downloaded = 0;
                        dataService.UpdateBasesDeDato(item.GetBaseDeDatos());
                    }
                    mainViewModel.ActualizarBarPercents();
                    // The options flag is saved as true before any part is fetched, so it stays
                    // true even when the loop below fails.
                    mainViewModel.NewLogin.CurrentOptions.IsUploadDB = true;
                    dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);
                    try
                    {
                        // Parts are numbered from 1 to NoPartes inclusive. For example, NoPartes 4
                        // requests parts 1, 2, 3 and 4.
                        for (int i = 1; i < NoPartes + 1; i++)
                        {
                            var colegios = await apiService.GetColegios(Id, i);
                            // Downloaded records the part just fetched, and it is saved with the
                            // record before the bar is refreshed.
                            Downloaded = i;
                            dataService.InsertColegios(colegios);
                            dataService.UpdateBasesDeDato(GetBaseDeDatos());
                            UpdateBarPercent();
                        }
                    }
                    catch
                    {
                        await dialogService.ShowMessage("Advertencia",
                            "No se pudo completar la descarga de esta base de datos");
                        return;
                    }
                    await dialogService.ShowMessage("Información",
                        "Ha terminado de descargar esta base de datos");
                }
            }
        }


        public void UpdateBarPercent()
        {
            DownloadPercent = new GridLength(DownloadPercentNumber(true), GridUnitType.Star);
            NotDownloadPercent = new GridLength(DownloadPercentNumber(false), GridUnitType.Star);
            // The label is built from the star value, so it carries the same clamping. For
            // example, with Downloaded 0 it reads 1%.
            StrDownloadPercent = DownloadPercent.Value.ToString() + "%";
        }

        /// <summary>
        /// Returns the star weight for the filled column (true) or the empty column (false), and it
        /// never returns less than 1. Integer division truncates, so Downloaded 1 of NoPartes 3
        /// gives 33 filled and 67 empty. Downloaded 0 gives 1 and 100, and Downloaded equal to
        /// NoPartes gives 100 and 0, which is raised to 1.
        /// </summary>
        private int DownloadPercentNumber(bool isDownload)
        {
            int value = 0;
            if (Downloaded == 0)
            {
                if (isDownload)
                {
                    value = 1;
                }
                else
                {
                    value = 100;
                }
            }
            else
            {
                if (isDownload)
                {
                    value = (Downloaded * 100) / NoPartes;
                    if (value >= 100)
                    {
                        value = 100;
                    }
                }
                else
                {
                    int partsDone = Downloaded;
                    value = 100 - ((partsDone * 100) / NoPartes);
                    if (value <= 0)
                    {
                        value = 1;
                    }
                }
            }

            if (value <= 0)
            {
                value = 1;
            }
            return value;
        }
        /// <summary>
        /// Copies the inherited fields into a plain BasesDeDato, so DataService receives the model
        /// type rather than this view model.
        /// </summary>
        public BasesDeDato GetBaseDeDatos()
        {
            return new BasesDeDato
            {
                Id = Id,
                Nombre = Nombre,
                Descripcion = Descripcion,
                Informacion = Informacion,
                Downloadable = Downloadable,
                Downloaded = Downloaded,
                NoPartes = NoPartes
            };
        }
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(
                    this,
                    new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Methods
    }
}
