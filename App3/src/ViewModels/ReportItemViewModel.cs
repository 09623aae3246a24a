/*
 * Turns one listed report into the shared editable report and opens the edit page. When its
 * command runs, SelectReport first blanks the image paths of the previous shared report. It then
 * copies this item's fields into a new ReportViewModel on MainViewModel's singleton. For each of
 * the five image paths that is set, it opens a stream and an image source through the platform
 * IConfig service. Image failures are reported in a dialog without stopping the others, and
 * navigation to EditReportPage always follows.
 */
using App3.Helpers;
using App3.Interfaces;
using App3.Models;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.IO;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// Each instance is one report row, and because it is a Reporte, its own fields are the source
    /// copied into the new editable report.
    /// </summary>
    public class ReportItemViewModel : Reporte
    {
        #region Services
        private NavigationService navigationService;

        private DialogService dialogService;
        #endregion

        #region ViewModels
        /// <summary>
        /// Shared instance from MainViewModel.GetInstance. SelectReport replaces its CurrentReport,
        /// so every holder of this singleton sees the newly selected report.
        /// </summary>
        private MainViewModel mainViewModel;
        #endregion

        #region ctros
        public ReportItemViewModel()
        {
            this.navigationService = new NavigationService();
            this.dialogService = new DialogService();
            this.mainViewModel = MainViewModel.GetInstance();
        }

        #endregion

        #region Comands

        /// <summary>
        /// Each read of this property builds a new RelayCommand bound to SelectReport.
        /// </summary>
        public ICommand SelectReportCommand
        {
            get
            {
                return new RelayCommand(SelectReport);
            }
        }

        /// <summary>
        /// Steps run in order: clear the old report, copy the fields, load the five image slots,
        /// then navigate. Each await keeps the next slot from starting until the previous error
        /// dialog closes.
        /// </summary>
        private async void SelectReport()
        {
            // These blank the image paths on the report object that is about to be replaced.
            // Anything still holding that old object sees empty paths afterwards.
            mainViewModel.CurrentReport.UrlImg1 = "";
            mainViewModel.CurrentReport.UrlImg2 = "";
            mainViewModel.CurrentReport.UrlImg3 = "";
            mainViewModel.CurrentReport.UrlImg4 = "";
            mainViewModel.CurrentReport.UrlImg5 = "";
            // HoraReporte is rebuilt from FechaReporte's time of day without milliseconds, so
            // 14:05:30.250 gives a TimeSpan of 14:05:30.
            mainViewModel.CurrentReport = new ReportViewModel
            {
                IdLocal = this.IdLocal,
                Identificador = this.Identificador,
                CoordenadaX = this.CoordenadaX,
                CoordenadaY = this.CoordenadaY,
                Direccion = this.Direccion,
                NombreRemitente = this.NombreRemitente,
                EmailRemitente = this.EmailRemitente,
                TelefonoRemitente = this.TelefonoRemitente,
                FechaReporte = this.FechaReporte,
                HoraReporte = new TimeSpan(this.FechaReporte.Hour, this.FechaReporte.Minute, this.FechaReporte.Second),
                UrlImg1 = this.UrlImg1,
                UrlImg2 = this.UrlImg2,
                UrlImg3 = this.UrlImg3,
                UrlImg4 = this.UrlImg4,
                UrlImg5 = this.UrlImg5,
                Comentarios = this.Comentarios


            };

            // The platform implementation is resolved through Xamarin.Forms DependencyService and
            // turns a stored path into a readable stream.
            var config = DependencyService.Get<IConfig>();

            Stream stream1 = null, stream2 = null, stream3 = null, stream4 = null, stream5 = null;
            // Null and empty paths are both skipped. Unlike slots 2 to 5, slot 1 sets no StackImg
            // flag.
            if (mainViewModel.CurrentReport.UrlImg1 != "" && mainViewModel.CurrentReport.UrlImg1 != null)
            {
                try
                {
                    // The stream opened here is kept on FileImg1. The ImageSource factory opens
                    // its own separate stream from this.UrlImg1 each time it is invoked.
                    stream1 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg1);
                    mainViewModel.CurrentReport.FileImg1 = stream1;
                    mainViewModel.CurrentReport.ImageSource1 = ImageSource.FromStream(() =>
                    {
                        return config.GetStreamFromPath(this.UrlImg1);
                    }
                    );

                }
                catch (Exception ex)
                {
                    // A failure shows the exception message and moves on, so the later slots still
                    // load and the page still opens.
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + ex.Message);
                }
            }

            if (mainViewModel.CurrentReport.UrlImg2 != "" && mainViewModel.CurrentReport.UrlImg2 != null)
            {
                try
                {
                    // The flag is set before the stream is opened, so it stays true even when
                    // opening throws and the catch runs.
                    mainViewModel.CurrentReport.StackImg2 = true;
                    stream2 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg2);
                    mainViewModel.CurrentReport.FileImg2 = stream2;
                    mainViewModel.CurrentReport.ImageSource2 = ImageSource.FromStream(() =>
                    {
                        return config.GetStreamFromPath(this.UrlImg2);
                    }
                    );

                }
                catch (Exception ex)
                {
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + ex.Message);
                }
            }

            if (mainViewModel.CurrentReport.UrlImg3 != "" && mainViewModel.CurrentReport.UrlImg3 != null)
            {
                try
                {
                    mainViewModel.CurrentReport.StackImg3 = true;
                    stream3 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg3);
                    mainViewModel.CurrentReport.FileImg3 = stream3;
                    mainViewModel.CurrentReport.ImageSource3 = ImageSource.FromStream(() =>
                    {
                        return config.GetStreamFromPath(this.UrlImg3);
                    }
                    );

                }
                catch (Exception ex)
                {
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + ex.Message);
                }
            }

            if (mainViewModel.CurrentReport.UrlImg4 != "" && mainViewModel.CurrentReport.UrlImg4 != null)
            {
                try
                {
                    mainViewModel.CurrentReport.StackImg4 = true;
                    stream4 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg4);
                    mainViewModel.CurrentReport.FileImg4 = stream4;
                    mainViewModel.CurrentReport.ImageSource4 = ImageSource.FromStream(() =>
                    {
                        return config.GetStreamFromPath(this.UrlImg4);
                    }
                    );

                }
                catch (Exception ex)
                {
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + ex.Message);
                }
            }

            if (mainViewModel.CurrentReport.UrlImg5 != "" && mainViewModel.CurrentReport.UrlImg5 != null)
            {
                try
                {
                    mainViewModel.CurrentReport.StackImg5 = true;
                    stream5 = config.GetStreamFromPath(mainViewModel.CurrentReport.UrlImg5);
                    mainViewModel.CurrentReport.FileImg5 = stream5;
                    mainViewModel.CurrentReport.ImageSource5 = ImageSource.FromStream(() =>
                    {
                        return config.GetStreamFromPath(this.UrlImg5);
                    }
                    );

                }
                catch (Exception ex)
                {
                    await dialogService.ShowMessage("Error", "No se ha podido cargar la imagen. " + ex.Message);
                }
            }
            // This line is reached after all five slots whatever their outcome, because no catch
            // returns early.
            await App.Navigator.PushAsync(new EditReportPage());
        }
        #endregion
    }
}
