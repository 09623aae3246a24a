/*
 * Backs the list of locally stored reports: it keeps an empty-state flag in step with the shared
 * MainViewModel's ReportsLocal collection and starts new reports. SetNewReport fills a fresh
 * CurrentReport on that shared instance, saves it to the local database, reloads the reports and
 * opens the edit page.
 */
using App3.Models;
using App3.Pages;
using App3.Services;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MyReportsViewModel : Reporte
    {
        #region Services
        DataService dataService;
        DialogService dialogService;
        #endregion
        MainViewModel mainViewModel;
        #region Atributos
        bool isVisibleEmpty;
        #endregion

        public bool IsVisibleEmpty
        {
            get { return isVisibleEmpty; }
            set
            {
                isVisibleEmpty = value;
                this.OnPropertyChanged("IsVisibleEmpty");
            }
        }


        #region Constructor
        public MyReportsViewModel()
        {
            dataService = new DataService();
            dialogService = new DialogService();
            // This is the shared instance, so ReportsLocal and CurrentReport, read and set below,
            // belong to it and not to this view model.
            mainViewModel = MainViewModel.GetInstance();

            // Evaluated at construction and again whenever local reports are added or removed.
            if (mainViewModel.ReportsLocal.Count() == 0)
            {
            
                IsVisibleEmpty = true;
            }
            else
            {
                IsVisibleEmpty = false;
            }
            mainViewModel.ReportsLocal.CollectionChanged += (s, e) => IsVisibleEmpty = mainViewModel.ReportsLocal.Count() == 0;

        }
        #endregion
        #region Metodos

        void LoadMyReports()
        {

        }

        public ICommand SetNewReportCommand
        {
            get
            {
                return new RelayCommand(SetNewReport);
            }
        }

        async void SetNewReport()
        {
            mainViewModel.CurrentReport = new ReportViewModel();
            mainViewModel.CurrentReport.Identificador = "No asignado";
            mainViewModel.CurrentReport.FechaReporte = DateTime.Now;
            // The time of day is taken from FechaReporte instead of a second DateTime.Now read, so
            // a report stamped 14:05:30 gets exactly 14:05:30 as its hour.
            mainViewModel.CurrentReport.HoraReporte = mainViewModel.CurrentReport.FechaReporte.TimeOfDay;

            //Insert Data Base
            ReporteJson localreport = new ReporteJson();

            // The row is inserted first with its Json still empty, and .Result blocks until the
            // insert returns its id, so IdLocal is set on CurrentReport before the report is
            // serialized below.
            mainViewModel.CurrentReport.IdLocal = Convert.ToInt32(dataService.InsertLocalReporte(localreport).Result);

            localreport.Json = JsonConvert.SerializeObject(mainViewModel.CurrentReport.GetReporte());
            dataService.UpdateLocalReport(localreport);

            mainViewModel.LoadReports();

            await App.Navigator.PushAsync(new EditReportPage());
        }

        #endregion

    }
}
