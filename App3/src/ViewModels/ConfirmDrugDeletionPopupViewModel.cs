/*
 * Backs a confirmation popup for removing a saved drug from the medication history. The
 * constructor reads the drug to remove from the session, so it must be stored under the removal
 * key before the popup opens. The message shows the drug's name, dose form and strength. Remove
 * deletes the drug through the account helper, publishes a change event, logs an analytics event
 * and goes back; Cancel only goes back.
 */
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Text;
using Xamarin.Forms;
using App3.Resources;
using App3.Events;
using App3.Interfaces;
using App3.SharedClasses;

namespace App3.ViewModels
{
    public class ConfirmDrugDeletionPopupViewModel : BindableBase
    {
        readonly INavigationService _navigationService;
        readonly IEventAggregator _eventAggregator;
        readonly IAccountHelper _accountHelper;
        readonly IAuditor _auditor;

        SavedDrug _drug;
        public Command RemoveCommand { get; set; }
        public Command CancelCommand { get; set; }

        public string Message { get; set; }

        public ConfirmDrugDeletionPopupViewModel(INavigationService navigation, IEventAggregator eventAggregator, ISession session, ILocalizedResource localizedResource, IAccountHelper accountHelper, IAuditor auditor)
        {
            _navigationService = navigation;
            _eventAggregator = eventAggregator;
            _accountHelper = accountHelper;
            _auditor = auditor;

            _drug = session.Get<SavedDrug>(SessionKeys.MedHistory_ToRemove);
            // Name, dose form and strength are joined with single spaces and passed as the only
            // argument to the localized format string.
            Message = string.Format(localizedResource.GetString("MedicationHistory_RemoveFormat"), (_drug.Name + " " + _drug.DoseForm + " " + _drug.Strength));

            RemoveCommand = new Command(Remove);
            CancelCommand = new Command(Cancel);
        }

        void Remove(Object param)
        {
            _accountHelper.DeletePrescription(_drug);

            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();

            _auditor.LogEvent(AnalyticsEvents.DeletedPrescription);

            _navigationService.GoBackAsync();
        }

        void Cancel(Object param)
        {
            _navigationService.GoBackAsync();
        }
    }
}
