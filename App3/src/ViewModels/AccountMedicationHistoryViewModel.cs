/*
 * Keeps a signed-in user's saved medications in two lists, current and past, and handles moving,
 * removing and deleting them. Load fetches every saved drug once and splits the result by
 * IsActive. Load runs at construction and again whenever MedicationHistoryChangedEvent is
 * published, including when this class publishes it after moving a drug back to active. Removal
 * and permanent deletion go through popups: the chosen drug is first stored in the session and
 * then the popup page is opened. The _key field comes from navigation parameters or is created on
 * first use, and it names the session entry that carries a search to the search page.
 */
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using App3.SharedClasses;
using Prism.Events;
using App3.Events;
using App3.DataAccess;
using App3.Interfaces;
using App3.Resources;
using App3.Helpers;
using App3.DataAccess.ServiceModels;
using Prism.Plugin.Popups;
using App3.DataAccess.LocalDB.EntityModels;
using App3.ViewModels.Popups;
using Newtonsoft.Json;

namespace App3.ViewModels
{
    public class AccountMedicationHistoryViewModel : BindableBase, INavigationAware, IInitialize
    {
        readonly INavigationService _navigationService;
        readonly IEventAggregator _eventAggregator;
        readonly ISession _session;
        readonly IAccountHelper _accountHelper;
        readonly IAuditor _auditor;
        readonly IDrugService _drugService;

        /// <summary>
        /// Suffix for the session key under which MoveToActive stores a SearchInfo; the same value
        /// is passed to the search page as "key", so both sides build the same session key.
        /// </summary>
        private string _key;

        private ObservableCollection<SavedDrug> _activeDrugs;
        public ObservableCollection<SavedDrug> ActiveDrugs
        {
            get => _activeDrugs;
            set => SetProperty(ref _activeDrugs, value);
        }

        private ObservableCollection<SavedDrug> _inactiveDrugs;
        public ObservableCollection<SavedDrug> InactiveDrugs
        {
            get => _inactiveDrugs;
            set => SetProperty(ref _inactiveDrugs, value);
        }

        private bool _showActive;
        public bool ShowActive
        {
            get => _showActive;
            set => SetProperty(ref _showActive, value);
        }

        public Command RemoveDrugCommand { get; set; }
        public Command GoToDrugCommand { get; set; }
        public Command SwitchActivePastCommand { get; set; }
        public Command MoveToActiveCommand { get; set; }
        public Command DeleteForeverCommand { get; set; }

        public AccountMedicationHistoryViewModel(INavigationService navigationService, IEventAggregator eventAggregator, ISession session, IAccountHelper accountHelper, IAuditor auditor,
            IDrugService drugService)
        {
            _navigationService = navigationService;
            _eventAggregator = eventAggregator;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _drugService = drugService;

            // Every publish of this event reloads both lists. The Task returned by Load is
            // discarded, so the lists update whenever the fetch completes.
            eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Subscribe(() => Load());

            RemoveDrugCommand = new Command(RemoveDrug);
            GoToDrugCommand = new Command(GoToDrug);
            SwitchActivePastCommand = new Command(SwitchActivePast);
            MoveToActiveCommand = new Command(MoveToActive);
            DeleteForeverCommand = new Command(DeleteForever);

            // The current tab is selected first, and the lists start filling in the background
            // before any navigation parameters arrive.
            ShowActive = true;
            Load();
        }

        /// <summary>
        /// A drug with no Nabp value can't simply be reactivated, so the user is sent to a modal
        /// search that is pre-filled from the drug. A drug with a Nabp value is flagged active in
        /// place and saved.
        /// </summary>
        private void MoveToActive(object obj)
        {
            try
            {
                SavedDrug drug = (SavedDrug)obj;

                if (string.IsNullOrEmpty(drug.Nabp))
                {
                    // The key is reused across calls and is only generated if Initialize didn't
                    // supply one, so repeated moves overwrite a single session entry.
                    _key = _key ?? Guid.NewGuid().ToString();

                    SearchInfo searchInfo = new SearchInfo
                    {
                        DoseForm = drug.DoseForm,
                        Strength = drug.Strength,
                        Quantity = drug.Quantity,
                        DisplayQuantity = drug.DisplayQuantity.HasValue ? drug.DisplayQuantity.Value.ToString("N0") : null,
                        GPI = drug.Gpi,
                        NDC = drug.NDC,
                        BackupName = drug.Name,
                        PrescriptionId = drug.PrescriptionId
                    };

                    _session.Save(SessionKeys.TempSearchInfo + "-" + _key, searchInfo);
                    // The drug name is URI-escaped because it is embedded in the query string, and
                    // a null name becomes an empty value.
                    _navigationService.NavigateAsync("NavPage/SearchHome?useSavedSearch=true&isModalWindow=true&drugName=" + Uri.EscapeDataString(drug.Name ?? string.Empty) + "&key=" + _key, isModal: true, animated: true);
                }
                else
                {
                    drug.IsActive = true;
                    // AddedOn is reset to local now, so a reactivated drug counts as newly added.
                    // It is saved with a null pharmacy.
                    drug.AddedOn = DateTime.Now;
                    _accountHelper.SavePrescription(drug, null);
                    // The publish triggers Load here, so the drug moves from the past list to the
                    // active list after the reload rather than by editing the collections
                    // directly.
                    _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
                    _auditor.LogEvent(AnalyticsEvents.MovedDrugToActive, null);
                }
            }
            catch(Exception e)
            {
                Auditor.LogError(e);
            }
        }

        private void SwitchActivePast(object obj)
        {
            // The argument is the tab label "Active" or "Past". The flag flips only when the label
            // names the other tab. For example, with ShowActive true, "Past" sets it false and
            // "Active" changes nothing; any other label changes nothing.
            string tab = (string)obj;

            if ((ShowActive && tab.Equals("Past")) || (!ShowActive && tab.Equals("Active")))
            {
                ShowActive = !ShowActive;
            }
        }

        private void UpdateList(DrugData obj)
        {
            Load();
        }

        private void GoToDrug(object obj)
        {
            SavedDrug drug = (SavedDrug)obj;

            _navigationService.NavigateAsync($"MedCabDetails?MyScriptId={drug.PrescriptionId}");
        }

        private void RemoveDrug(object obj)
        {
            SavedDrug drug = (SavedDrug)obj;
            // The drug travels to the popup through the session under MyScript_ToRemove rather
            // than as a navigation parameter.
            _session.Save(SessionKeys.MyScript_ToRemove, drug);
            _navigationService.NavigateAsync("MoveToPastDrugsPopup");
        }

        private void DeleteForever(object obj)
        {
            SavedDrug drug = (SavedDrug)obj;
            // This uses a different session key from RemoveDrug, MedHistory_ToRemove, so the two
            // popups never read each other's drug.
            _session.Save(SessionKeys.MedHistory_ToRemove, drug);
            _navigationService.NavigateAsync("ConfirmDrugDeletionPopup");
        }

        private async Task Load()
        {
            try
            {
                // A single fetch feeds both lists. The two filters are complements, so each drug
                // appears in exactly one list.
                List<SavedDrug> drugs = await _accountHelper.GetSavedDrugs();

                var activeDrugs = drugs.Where(d => d.IsActive);
                // New collections replace the old ones, so the view rebinds through SetProperty;
                // the old collections are not mutated.
                ActiveDrugs = new ObservableCollection<SavedDrug>(activeDrugs);

                var inactiveDrugs = drugs.Where(d => !d.IsActive);
                InactiveDrugs = new ObservableCollection<SavedDrug>(inactiveDrugs);
            }
            catch(Exception e)
            {
                // On failure the previous lists are kept as they were.
                Auditor.LogError(e);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        { }
        
        public void OnNavigatedTo(INavigationParameters parameters)
        { }

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if(parameters.TryGetValue("type", out string type))
                {
                    // Reuses the tab-switch rule, so a "type" of "Past" opens the view on past
                    // drugs.
                    SwitchActivePast(type);
                }    

                if(parameters.TryGetValue("key", out string key))
                {
                    _key = key;
                }
            }
        }
    }
}
