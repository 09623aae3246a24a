/*
 * A confirmation popup that removes a saved prescription, using the drug stored under
 * MyScript_ToRemove, which the constructor reads into its message. Remove marks the drug inactive
 * with a removal time, saves it, logs, publishes the history change, clears the session entry and
 * navigates back with "closeAll=true". Cancel closes only this popup.
 */
using App.Common;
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
    public class RemovePrescriptionPopupPageViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISession _session;
        private readonly IAccountHelper _accountHelper;
        private readonly IAuditor _auditor;

        /// <summary>
        /// Read once at construction; it must exist by then because the message dereferences it.
        /// </summary>
        private readonly SavedDrug _drug;

        public Command RemoveCommand { get; set; }
        public Command CancelCommand { get; set; }

        public string Message { get; set; }

        public RemovePrescriptionPopupPageViewModel(INavigationService navigation, IEventAggregator eventAggregator, ISession session
            , ILocalizedResource localizedResource, IAccountHelper accountHelper, IAuditor auditor)
        {
            _navigationService = navigation;
            _eventAggregator = eventAggregator;
            _session = session;
            _accountHelper = accountHelper;
            _auditor = auditor;
            _drug = session.Get<SavedDrug>(SessionKeys.MyScript_ToRemove);
            Message = string.Format(localizedResource.GetString("Scripts_RemoveMessage"),
                _drug.Name + " " + _drug.DoseForm + " " + _drug.Strength);

            RemoveCommand = new Command(Remove);
            CancelCommand = new Command(Cancel);
        }

        #region Command Methods

        /// <summary>
        /// Publishes only the history change, with no pharmacy update event, and its
        /// "closeAll=true" parameter asks the page behind to close as well.
        /// </summary>
        private void Remove(object obj)
        {
            _drug.IsActive = false;
            _drug.RemovedOn = DateTime.Now;
            _accountHelper.SavePrescription(_drug);
            _auditor.LogEvent(AnalyticsEvents.MovedDrugToPast);
            _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
            _session.Remove(SessionKeys.MyScript_ToRemove);
            _ = _navigationService.GoBackAsync(new NavigationParameters("closeAll=true"));
        }

        /// <summary>
        /// Leaves MyScript_ToRemove in the session and sends no parameters.
        /// </summary>
        private void Cancel(object obj)
        {
            _ = _navigationService.GoBackAsync();
        }

        #endregion
    }
}
