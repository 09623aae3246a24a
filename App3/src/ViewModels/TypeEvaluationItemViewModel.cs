/*
 * Starts a new evaluation when the user picks an evaluation type from a list item. It replaces the
 * shared MainViewModel's current evaluation and, for Id 1 or 2, loads the matching menu and stores
 * a new local record. It then pushes the evaluation menu page. The running flag on MyEvaluations
 * is raised for the whole sequence.
 */
using System.Windows.Input;
using App3.Pages;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using App3.Models;
using Newtonsoft.Json;
using System;

namespace App3.ViewModels
{
    public class TypeEvaluationItemViewModel
    {
        #region Properties
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        #endregion

        #region Attributes
        private NavigationService navigationService;
        private DialogService dialogService;
        private MainViewModel mainViewModel;
        private DataService dataService;
        #endregion

        #region Constructor
        public TypeEvaluationItemViewModel()
        {
            navigationService = new NavigationService();
            dialogService = new DialogService();
            dataService = new DataService();
            mainViewModel = MainViewModel.GetInstance();
        }
        #endregion

        #region Commands
        public ICommand SelectTypeEvaluationCommand
        {
            get { return new RelayCommand(SelectTypeEvaluation); }
        }

        /// <summary>
        /// Any Id other than 1 or 2 still gets a fresh, initialised evaluation and the menu page,
        /// but no menu load, type or stored local record.
        /// </summary>
        private async void SelectTypeEvaluation()
        {
            mainViewModel.MyEvaluations.IsRunning = true;
            mainViewModel.CurrentEvaluation = new EvaluationViewModel();
            mainViewModel.CurrentEvaluation.InicializeNewEvaluation();
            mainViewModel.CurrentEvaluation.EvaIdeOtrDesastreIsVisible = false;
            if (Id == 1)
            {
                mainViewModel.LoadEvaluationMenu(1);
                mainViewModel.CurrentEvaluation.TipoEvaluacion_id = 1;
                mainViewModel.CurrentEvaluation.TipoEvaluacion = "Rapida";
                SetNewEvaluation();
            }
            else if (Id == 2)
            {
                mainViewModel.LoadEvaluationMenu(2);
                mainViewModel.CurrentEvaluation.TipoEvaluacion_id = 2;
                mainViewModel.CurrentEvaluation.TipoEvaluacion = "Detallada";
                SetNewEvaluation();
            }
            await App.Navigator.PushAsync(new EvaluationMenuPage());
            // The flag is cleared only after PushAsync completes. An exception before this point
            // leaves it set.
            mainViewModel.MyEvaluations.IsRunning = false;
        }

        /// <summary>
        /// A blank record is inserted first to obtain its local id, and the call blocks on the
        /// task's Result. That id is assigned to the evaluation before serialising, so the stored
        /// JSON is built from an evaluation that already carries its IdLocal. The same record
        /// object is then filled with the JSON, user and media and updated, and the evaluation list
        /// is reloaded to show it.
        /// </summary>
        private void SetNewEvaluation()
        {
            EvaluationJson local = new EvaluationJson();
            mainViewModel.CurrentEvaluation.IdLocal =
                 System.Convert.ToInt32(
                     dataService.InsertLocalEvaluation(local).Result);

            local.Json = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluation.GetEvaluation());
            local.IdUser = mainViewModel.UserLoged.Id;
            // The record starts as not sent.
            local.Send = false;
            local.JsonMedios = JsonConvert.SerializeObject(mainViewModel.CurrentEvaluation.LocalMedios);
            dataService.UpdateLocalEvaluation(local);
            mainViewModel.LoadEvaluations();
        }
        #endregion
    }
}
