/*
 * A Prism pub-sub event whose payload holds PharmacyData and a string key. The payload can be
 * built empty and filled through its properties, or built directly from the pharmacy data.
 */
using App3.DataAccess.LocalDB.EntityModels;
using Prism.Events;

namespace App3.Events
{
    public class PrescriptionPharmacyUpdatedEvent : PubSubEvent<PrescriptionPharmacyUpdatedEventArgs> { }

    public class PrescriptionPharmacyUpdatedEventArgs
    {
        public string Key { get; set; }

        public PharmacyData PharmacyData { get; set; }

        public PrescriptionPharmacyUpdatedEventArgs() { }

        /// <summary>
        /// Key stays null when only the pharmacy data is passed.
        /// </summary>
        public PrescriptionPharmacyUpdatedEventArgs(PharmacyData data, string key = null)
        {
            PharmacyData = data;
            Key = key;
        }
    }
}
