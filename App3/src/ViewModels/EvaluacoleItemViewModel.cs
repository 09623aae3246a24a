/*
 * Represents one saved evaluation entry in a list, holding its ids and code and exposing commands
 * for its row. Selecting the entry creates a new EvaluacoleViewModel on the shared MainViewModel,
 * loads it by this Id, and then pushes the menu page. The PDF command opens HelpPage.
 */
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EvaluacoleItemViewModel : INotifyPropertyChanged
    {
        #region properties
        public int Id
        {
            get { return this.id; }
            set
            {
                this.id = value;
                OnPropertyChanged("Id");
            }
        }

        public int IdGlobal
        {
            get { return this.idGlobal; }
            set
            {
                this.idGlobal = value;
                OnPropertyChanged("IdGlobal");
            }
        }

        /// <summary>
        /// As an auto-property it raises no change notification, so it should be set before the
        /// item is bound.
        /// </summary>
        public String MainImage
        {
            get;
            set;
        }

        public String Codigome
        {
            get { return this.codigome; }
            set
            {
                this.codigome = value;
                OnPropertyChanged("Codigome");
            }
        }
        #endregion queryProperties

        #region prefs

        int id;
        /// <summary>
        /// Starts at 0 until a value is assigned.
        /// </summary>
        int idGlobal = 0;
        string codigome;

        MainViewModel mainViewModel;

        DataService dataService;

        #endregion prefs

        #region constructors
        public EvaluacoleItemViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();

            dataService = new DataService();
        }
        #endregion constructors

        #region commands
        public ICommand SelectEvaluacoleCommand
        {
            get
            {
                return new RelayCommand(SelectEvaluacole);
            }
        }

        /// <summary>
        /// The current evaluation is created and loaded from this Id before the page is pushed, so
        /// it is already in place when EvaluacoleMenuPage opens.
        /// </summary>
        async void SelectEvaluacole()
        {
            mainViewModel.CurrentEvaluacole = new EvaluacoleViewModel();
            mainViewModel.CurrentEvaluacole.InicializarSaved(this.Id);

            await App.Navigator.PushAsync(new EvaluacoleMenuPage());
        }

        public ICommand SelectSendEvaluacoleCommand
        {
            get
            {
                return new RelayCommand(SelectSendEvaluacole);
            }
        }

        async void SelectSendEvaluacole()
        {

        }

        public ICommand ViewPdfEvaluacolenCommand
        {
            get
            {
                return new RelayCommand(ViewPdfEvaluacole);
            }
        }

        /// <summary>
        /// Opens HelpPage on the app navigator.
        /// </summary>
        async void ViewPdfEvaluacole()
        {
            await App.Navigator.PushAsync(new HelpPage());
        }
        #endregion commands

        #region event_handlers

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so code that changes the item from outside can raise a notification; nothing is
        /// raised when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion event_handlers
    }
}
