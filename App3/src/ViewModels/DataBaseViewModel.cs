/*
 * Downloads a sectored location database from the API into local storage and shows the progress on
 * a bar. DownloadFullDB clears the stored locations and loads every sector from 1 on a background
 * task, and DownloadDB resumes on the calling context after the last saved sector. After each
 * sector both loops save its number as PartDownloadDB in the shared MainViewModel options, and
 * UpdateBarPercent turns that number into two star widths and a percentage text. StopDownloadDB
 * clears IsDownloading, which each loop checks before every sector. IsEnabledStopButton also marks
 * success: a stop or a null result clears it, and IsUploadDB is set true only while it is still
 * set.
 */
using App3.Models;
using App3.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class DataBaseViewModel : INotifyPropertyChanged
    {
        #region prefs

        /// <summary>
        /// Services are created per instance in the constructor; mainViewModel holds the shared
        /// options that record download progress.
        /// </summary>
        NavigationService navigationService;
        DialogService dialogService;
        ApiService apiService;
        DataService dataService;

        NetService netService;

        MainViewModel mainViewModel;

        bool isRunning;
        bool isDownloading;
        /// <summary>
        /// Both widths start as Auto with value 0; the constructor's UpdateBarPercent replaces them
        /// with Star widths.
        /// </summary>
        GridLength downloadPercent = new GridLength(0, GridUnitType.Auto);
        GridLength notDownloadPercent = new GridLength(0, GridUnitType.Auto);
        string strDownloadPercent;

        string status;
        bool isEnabledButton;
        bool isEnabledStopButton;

        #endregion prefs

        #region properties
        public bool IsRunning
        {
            get { return this.isRunning; }
            set
            {
                this.isRunning = value;
                OnPropertyChanged("IsRunning");
            }
        }

        public bool IsDownloading
        {
            get { return this.isDownloading; }
            set
            {
                this.isDownloading = value;
                OnPropertyChanged("IsDownloading");
            }
        }

        /// <summary>
        /// Filled share of the progress bar, used as a star width against NotDownloadPercent.
        /// </summary>
        public GridLength DownloadPercent
        {
            get
            {
                // An Auto width, as from the field initializer, is read as Auto 70, and that value
                // is stored back into the field.
                if(downloadPercent.IsAuto)
                {
                    downloadPercent = new GridLength(70, GridUnitType.Auto);
                }

                return downloadPercent;
            }
            set
            {
                downloadPercent = value;
                if (DownloadPercent.Value != downloadPercent.Value)
                {
                    DownloadPercent = new GridLength(value.Value);
                }
                OnPropertyChanged("DownloadPercent");
            }
        }

        /// <summary>
        /// Unfilled share of the bar, paired with DownloadPercent so the two star widths split the
        /// row.
        /// </summary>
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
                notDownloadPercent = value;
                if (NotDownloadPercent.Value != notDownloadPercent.Value)
                {
                    NotDownloadPercent = new GridLength(value.Value);
                }
                OnPropertyChanged("NotDownloadPercent");
            }
        }

        /// <summary>
        /// Text label such as "50%", built from DownloadPercent by UpdateBarPercent.
        /// </summary>
        public String StrDownloadPercent
        {
            get { return this.strDownloadPercent; }
            set
            {
                this.strDownloadPercent = value;
                OnPropertyChanged("StrDownloadPercent");
            }
        }

        public string Status
        {
            get { return this.status; }
            set
            {
                this.status = value;
                OnPropertyChanged("Status");
            }
        }

        public bool IsEnabledButton
        {
            get { return this.isEnabledButton; }
            set
            {
                this.isEnabledButton = value;
                OnPropertyChanged("IsEnabledButton");
            }
        }
        public bool IsEnabledStopButton
        {
            get { return this.isEnabledStopButton; }
            set
            {
                this.isEnabledStopButton = value;
                OnPropertyChanged("IsEnabledStopButton");
            }
        }

        #endregion properties

        #region constructors
        /// <summary>
        /// Leaves the screen idle, with start enabled and stop disabled, and draws the bar from the
        /// saved sector count so a partial download shows at once.
        /// </summary>
        public DataBaseViewModel()
        {
            navigationService = new NavigationService();
            dialogService = new DialogService();
            apiService = new ApiService();
            dataService = new DataService();

            netService = new NetService();

            mainViewModel = MainViewModel.GetInstance();

            IsRunning = false;
            IsEnabledButton = true;
            IsEnabledStopButton = false;

            UpdateBarPercent();
        }
        #endregion constructors

        #region Commands
        public ICommand DownloadFullDBCommand
        {
            get
            {
                return new RelayCommand(DownloadFullDB);
            }
        }

        /// <summary>
        /// Full download: stored locations are deleted and every sector from 1 to DB_PARTS is
        /// fetched again, whatever was saved before.
        /// </summary>
        async void DownloadFullDB()
        {
            // Without a connection only a warning is shown and no stored data or option changes.
            if (!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para cargar la base de datos");

                return;
            }

            // The options are saved as not uploaded before any data is deleted, so an interrupted
            // run never leaves them marking a full database.
            mainViewModel.NewLogin.CurrentOptions.IsUploadDB = false;
            dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);

            dataService.DeleteLocalizations();
            List<Localizacion> locations = new List<Localizacion>();
            // Set before the task starts, which reads them at once.
            IsDownloading = true;
            IsEnabledStopButton = true;

            // The sector loop runs on a thread pool task, and the busy flags and first status
            // message are posted to the main thread.
            await Task.Run(async () =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsRunning = true;
                    IsEnabledButton = false;
                    IsEnabledStopButton = true;
                    Status = "Esta operación puede tardar unos minutos, por favor espere.";
                });

                // Sectors are numbered 1 to DB_PARTS inclusive, that is 1 to 378.
                for (int i = 1; i < DB_PARTS + 1; i++)
                {
                    // The flag is checked before each sector, so a stop takes effect only after
                    // the sector in progress is stored.
                    if (IsDownloading)
                    {
                        Status = "Esta operación puede tardar unos minutos, por favor espere. Cargando Sector " + i.ToString() + "/" + DB_PARTS.ToString();
                        List<Localizacion> data = await apiService.GetLocalizacions(1, i);
                        // A failed request gives null, and the run stops unfinished.
                        if (data == null)
                        {
                            IsEnabledStopButton = false;
                            break;
                        }
                        locations.AddRange(data);
                        // Each sector is stored before its number is saved, so a saved
                        // PartDownloadDB always refers to stored data, and DownloadDB can resume
                        // after it.
                        dataService.InsertLocalizations(data);
                        mainViewModel.NewLogin.CurrentOptions.PartDownloadDB = i;
                        dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);

                        UpdateBarPercent();
                    }
                    else
                    {
                        IsEnabledStopButton = false;
                        break;
                    }
                }

                Status = "";
                // Only a run that was not stopped is recorded as complete.
                if (IsEnabledStopButton)
                {
                    mainViewModel.NewLogin.CurrentOptions.IsUploadDB = true;
                    dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);
                }
            });

            // After the await the flag still tells whether all sectors loaded, and the
            // confirmation appears only then.
            if (IsEnabledStopButton)
            {
                await dialogService.ShowMessage("Información", "Se ha cargado toda la base de datos catastral");
            }

            // The bar is redrawn from the saved sector count and every control returns to its idle
            // state, whether the run finished, stopped or failed.
            UpdateBarPercent();
            IsEnabledButton = true;
            IsEnabledStopButton = false;
            IsRunning = false;
            IsDownloading = false;
        }

        public ICommand DownloadDBCommand
        {
            get
            {
                return new RelayCommand(DownloadDB);
            }
        }

        /// <summary>
        /// Resume: sectors already stored are kept and the loop continues after the saved
        /// PartDownloadDB, running on the calling context between its awaits.
        /// </summary>
        async void DownloadDB()
        {
            if(!netService.IsConnected())
            {
                await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para cargar la base de datos");

                return;
            }
            

            // The options are marked not uploaded before resuming, for the same reason as in the
            // full download.
            mainViewModel.NewLogin.CurrentOptions.IsUploadDB = false;
            dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);

            IsRunning = true;
            IsDownloading = true;
            IsEnabledButton = false;
            IsEnabledStopButton = true;

            List<Localizacion> locations = new List<Localizacion>();

            int currentPart = mainViewModel.NewLogin.CurrentOptions.PartDownloadDB;
            // The loop starts after the saved sector, which is already stored. With a saved value
            // of 0 the loop begins at sector 1.
            for (int i = currentPart + 1; i < DB_PARTS + 1; i++)
            {
                // A cleared IsDownloading ends the run before the next sector, and clearing
                // IsEnabledStopButton keeps the run from being recorded as complete.
                if (IsDownloading)
                {
                    Status = "Esta operación puede tardar unos minutos, por favor espere. Cargando Sector " + i.ToString() + "/" + DB_PARTS.ToString();
                    List<Localizacion> data = await apiService.GetLocalizacions(1, i);
                    // A null result ends the run here too, with the sectors stored so far kept and
                    // saved for a later resume.
                    if (data == null)
                    {
                        IsEnabledStopButton = false;
                        break;
                    }
                    locations.AddRange(data);
                    dataService.InsertLocalizations(data);
                    mainViewModel.NewLogin.CurrentOptions.PartDownloadDB = i;
                    dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);

                    UpdateBarPercent();
                }
                else
                {
                    IsEnabledStopButton = false;
                    break;
                }
            }

            Status = "";
            // With PartDownloadDB already at 378 the loop body never runs, so the flag stays set
            // and the database is marked complete straight away.
            if (IsEnabledStopButton)
            {
                mainViewModel.NewLogin.CurrentOptions.IsUploadDB = true;
                dataService.InsertOptions(mainViewModel.NewLogin.CurrentOptions);
            }

            if (IsEnabledStopButton)
            {
                await dialogService.ShowMessage("Información", "Se ha cargado toda la base de datos catastral");
            }

            UpdateBarPercent();
            IsEnabledButton = true;
            IsEnabledStopButton = false;
            IsRunning = false;
            IsDownloading = false;
        }

        public ICommand StopDownloadDBCommand
        {
            get
            {
                return new RelayCommand(StopDownloadDB);
            }
        }

        /// <summary>
        /// The flag is cleared only after the awaited message, and the running loop sees it at its
        /// next sector check.
        /// </summary>
        async void StopDownloadDB()
        {
            await dialogService.ShowMessage("Información", "Se terminará de descargar este sector antes de detener");
            IsDownloading = false;
        }

        #endregion commands

        #region percenttiles_calc
        /// <summary>
        /// Total number of sectors; it bounds both loops and is the divisor in the percentage.
        /// </summary>
        int DB_PARTS = 378;
        /// <summary>
        /// Gives the bar share for the filled part (isDownload true) or the unfilled part, from the
        /// saved sector count in integer arithmetic. With 189 of 378 sectors the filled share is
        /// 189*100/378 = 50 and the unfilled share is 100 - 50 = 50. With no options or 0 sectors
        /// it returns 1 and 100.
        /// </summary>
        int DownloadPercentNumber(bool isDownload)
        {
            int percent = 0;
            if (mainViewModel.NewLogin.CurrentOptions == null || mainViewModel.NewLogin.CurrentOptions.PartDownloadDB == 0)
            {
                if (isDownload)
                {
                    percent = 1;
                }
                else
                {
                    percent = 100;
                }
            }
            else
            {
                if (isDownload)
                {
                    percent = mainViewModel.NewLogin.CurrentOptions.PartDownloadDB * 100 / DB_PARTS;

                    // At 378 sectors the filled share is 100, and this caps any higher count at
                    // 100.
                    if(percent >= 100)
                    {
                        percent = 100;
                    }
                }
                else
                {
                    int partsDone = mainViewModel.NewLogin.CurrentOptions.PartDownloadDB;
                    percent = 100 - partsDone * 100 / DB_PARTS;

                    // At 378 sectors the unfilled share would be 0; it is kept at 1 so the star
                    // width never reaches zero.
                    if(percent <= 0)
                    {
                        percent = 1;
                    }
                }
            }

            // Small counts truncate to 0, as 3*100/378 = 0, so any share below 1 is raised to 1.
            if (percent <= 0)
            {
                percent = 1;
            }

            return percent;
        }

        /// <summary>
        /// The two values are computed separately, so their sum is not fixed at 100; at 3 sectors
        /// they are 1 and 100.
        /// </summary>
        void UpdateBarPercent()
        {
            DownloadPercent = new GridLength(DownloadPercentNumber(true), GridUnitType.Star);
            NotDownloadPercent = new GridLength(DownloadPercentNumber(false), GridUnitType.Star);
            StrDownloadPercent = DownloadPercent.Value.ToString()+"%";
        }
        #endregion percettiles_calc

        #region event_handlers

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when a handler is attached, with the given property name.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion event_handlers
    }
}
