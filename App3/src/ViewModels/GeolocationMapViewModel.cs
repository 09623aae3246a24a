/*
 * Holds a location chosen on a map as two coordinates and an address. When the save command runs,
 * it copies them into the report held by MainViewModel and then pops the current page off
 * App.Navigator. The coordinates raise PropertyChanged, so a bound map or label tracks them, but
 * Direccion does not.
 */
namespace App3.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using App3.Services;
    using GalaSoft.MvvmLight.Command;
    using TK.CustomMap;
    using Xamarin.Forms;
    using Xamarin.Forms.Maps;

    public class GeolocationMapViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Services
        DialogService dialogService;
        /// <summary>
        /// Obtained once from MainViewModel.GetInstance in the constructor. SaveUbication writes
        /// the chosen location through this reference.
        /// </summary>
        MainViewModel mainViewModel;
        #endregion

        #region Properties
        private double coordenadaX;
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
        private double coordenadaY;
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
        public string Direccion { get; set; }
        #endregion

        #region Constructors
        public GeolocationMapViewModel()
        {
            dialogService = new DialogService();
            mainViewModel = MainViewModel.GetInstance();
        }
        #endregion

        #region Commands
        public ICommand SaveUbicationCommand
        {
            get
            {
                return new RelayCommand(SaveUbication);
            }
        }

        /// <summary>
        /// Writes all three values before popping the page, so the page underneath finds the report
        /// already updated when it shows again. CurrentReport must be non-null when this runs, or
        /// the first assignment throws.
        /// </summary>
        async void SaveUbication()
        {
            mainViewModel.CurrentReport.CoordenadaX = CoordenadaX;
            mainViewModel.CurrentReport.CoordenadaY = CoordenadaY;
            mainViewModel.CurrentReport.Direccion = Direccion;
            await App.Navigator.PopAsync();
        }
        #endregion

        #region Metodos
        void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the invocation on the same delegate.
            var changed = PropertyChanged;
            if(changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
