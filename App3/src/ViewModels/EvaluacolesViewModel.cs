/*
 * Starts a new evaluation from a command. It creates and initializes a fresh evaluation on the
 * shared main view model, stores it as a local record, refreshes the list and then opens the
 * evaluation menu page. Storing takes two steps: an empty record is inserted to obtain its local
 * id, then it is filled with the serialized evaluation and updated.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Windows.Input;
using App3.Models;
using Application = Xamarin.Forms.Application;
using Newtonsoft.Json;
using App3.Services;
using App3.Pages;

namespace App3.ViewModels
{
    public class EvaluacolesViewModel : INotifyPropertyChanged
    {
        private NavigationService navigationService;
        private DataService dataService;

        MainViewModel mainViewModel;

        bool isRunning;
        public bool IsRunning
        {
            set
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
            get
            {
                return isRunning;
            }
        }


        /// <summary>
        /// Takes the shared main view model instance, so the new current evaluation set here is the
        /// one other code reads.
        /// </summary>
        public EvaluacolesViewModel()
        {
            mainViewModel = MainViewModel.GetInstance();
            dataService = new DataService();
        }

        

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each read of this property creates a new RelayCommand bound to NewEvaluation.
        /// </summary>
        public ICommand NewEvaluationCommand
        {
            get
            {
                return new RelayCommand(NewEvaluation);
            }
        }

        /// <summary>
        /// The current evaluation must be set and initialized before SetNewEvaluacole runs, because
        /// that method serializes its data and LocalMedios. Navigation comes last.
        /// </summary>
        async void NewEvaluation()
        {
            mainViewModel.CurrentEvaluacole = new EvaluacoleViewModel();
            mainViewModel.CurrentEvaluacole.InicializeNewEvaluacole();
            mainViewModel.LoadEvaluacoleMenu();

            SetNewEvaluacole();

            await App.Navigator.PushAsync(new EvaluacoleMenuPage());
        }

        void SetNewEvaluacole()
        {
            // The id is assigned before serialization, so the serialized evaluation can include
            // it.
            var newEvaluacole = new EvaluacoleJson();

            // Save the evaluacole and get it's local id
            mainViewModel.CurrentEvaluacole.IdLocal =  Convert.ToInt32(dataService.InsertLocalEvaluacole(newEvaluacole).Result);

            // Set the serialized evaluacole in the new local evaluacole
            newEvaluacole.Json = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluacole.GetEvaluacole());
            // The record starts as unsent and belongs to the logged-in user.
            newEvaluacole.IdUser = mainViewModel.UserLoged.Id;
            newEvaluacole.Send = false;
            newEvaluacole.JsonMedios = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluacole.LocalMedios);
            // update the evaluacole with the serialization
            dataService.UpdateLocalEvaluacole(newEvaluacole);

            // Update the list
            mainViewModel.LoadEvaluacoles();

        }
    }
}
