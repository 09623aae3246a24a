/*
 * A confirmation popup that moves a saved drug to the past list. The drug comes from the session
 * entry MyScript_ToRemove, which must be present when the popup is built because the constructor
 * reads it straight into the message. Remove deactivates and saves it, announces the change,
 * clears the session entry, logs and closes. Cancel only closes.
 */
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MoveToPastDrugsPopupViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISession _session;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;

        /// <summary>
        /// Read once in the constructor; the message joins name, dose form and strength with single
        /// spaces.
        /// </summary>
        private readonly SavedDrug _drug;

        public Command RemoveCommand { get; set; }
        public Command CancelCommand { get; set; }

        public string Message { get; set; }

        public MoveToPastDrugsPopupViewModel(INavigationService navigation, IEventAggregator eventAggregator
            , IAccountHelper accountHelper, ISession session, ILocalizedResource localizedResource, IAuditor auditor)
        {
            _navigationService = navigation;
            _eventAggregator = eventAggregator;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _drug = session.Get<SavedDrug>(SessionKeys.MyScript_ToRemove);
            Message = string.Format(localizedResource.GetString("Scripts_MoveMessage"),
                _drug.Name + " " + _drug.DoseForm + " " + _drug.Strength);

            RemoveCommand = new Command(Remove);
            CancelCommand = new Command(Cancel);
        }

        #region Command Methods

        /// <summary>
        /// Saves before publishing, so subscribers run after the drug is already inactive in the
        /// account.
        /// </summary>
        private void Remove(object obj)
        {
            _drug.IsActive = false;
            _drug.RemovedOn = DateTime.Now;
            _accountHelper.SavePrescription(_drug);
            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
            // Carries the drug's pharmacy location so pharmacy-related views can refresh.
            _eventAggregator.GetEvent<PrescriptionPharmacyUpdatedEvent>().Publish(new PrescriptionPharmacyUpdatedEventArgs(_drug.PharmacyLocation));
            _session.Remove(SessionKeys.MyScript_ToRemove);
            _auditor.LogEvent(AnalyticsEvents.MovedDrugToPast);
            _ = _navigationService.GoBackAsync();
        }

        /// <summary>
        /// Leaves MyScript_ToRemove in the session.
        /// </summary>
        private void Cancel(object obj)
        {
            _ = _navigationService.GoBackAsync();
        }

        #endregion
    }
}
