/*
 * A Prism pub-sub event whose payload carries a string key together with a SavedDrug and a
 * PharmacyData, either of which may be left unset.
 */
using App3.DataAccess.LocalDB.EntityModels;
using App3.SharedClasses;
using Prism.Events;

namespace App3.Events
{
    public class MedicationDetailsUpdatedEvent : PubSubEvent<MedicationDetailsUpdatedEventArgs> { }

    public class MedicationDetailsUpdatedEventArgs
    {
        public string Key { get; set; }

        public SavedDrug NewDrug { get; set; }
        public PharmacyData NewPharmacy { get; set; }
    }
}
