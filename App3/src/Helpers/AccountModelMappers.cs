/*
 * Converts an account graph between local database entities and service models in both directions.
 * The mappers recurse from the account into its people and recent drug searches, and from each
 * person into prescriptions, addresses and phones. Each list mapper runs the matching single-item
 * mapper through Select and ToList, so list order and count are kept. No state is shared between
 * calls, and every call builds new objects. The two directions are not exact mirrors: the
 * recent-search cap and the prescription owner key are handled on one side only, so a round trip
 * can change the data.
 */
using System.Collections.Generic;
using System.Linq;
using AppAccount = App3.DataAccess.LocalDB.Account.Account;
using AppAddress = App3.DataAccess.LocalDB.Account.Address;
using AppDrugSearch = App3.DataAccess.LocalDB.Account.DrugSearch;
using AppPerson = App3.DataAccess.LocalDB.Account.Person;
using AppPhone = App3.DataAccess.LocalDB.Account.Phone;
using AppPrescription = App3.DataAccess.LocalDB.Account.Prescription;
using BusinessAccount = App3.DataAccess.ServiceModels.AccountBM;
using BusinessAddress = App3.DataAccess.ServiceModels.AddressBM;
using BusinessDrugSearch = App3.DataAccess.ServiceModels.DrugSearchBM;
using BusinessPerson = App3.DataAccess.ServiceModels.PersonBM;
using BusinessPhone = App3.DataAccess.ServiceModels.PhoneBM;
using BusinessPrescription = App3.DataAccess.ServiceModels.PrescriptionBM;


namespace App3.Helpers
{
    /// <summary>
    /// Copies account data between the local database entities and the service models, field by
    /// field. Each mapper returns null for null input, and a null list stays null instead of
    /// becoming empty.
    /// </summary>
    public static class AccountModelMappers
    {
        /// <summary>
        /// Starts the outgoing path, where people recurse through the person, prescription, address
        /// and phone mappers. Only the first 10 recent searches in list order are sent. With 15
        /// stored, Take(10) passes items 0 to 9 and drops the other 5. The ?. operator keeps a null
        /// list null before Take runs.
        /// </summary>
        public static BusinessAccount ToBusinessModel(this AppAccount data)
        {
            if (data == null)
                return null;

            // Not every field goes both ways: LastSync is sent but not read back, and the local
            // record gets no LastSync here.
            return new BusinessAccount
            {
                AccountID = data.AccountID,
                CreatedDate = data.CreatedDate,
                UserName = data.UserName,
                PartnerCode = data.PartnerCode,
                LocationChoiceID = data.LocationChoiceID,
                AccountSearchZip = data.AccountSearchZip,
                People = data.Persons.ToBusinessModels(),
                RecentSearches = data.RecentSearches?.Take(10).ToBusinessModels(),
                LastSync = data.LastSync
            };
        }

        /// <summary>
        /// Builds a new, untracked entity graph; saving it means the keys from the service decide
        /// whether rows are inserted or updated.
        /// </summary>
        public static AppAccount ToDataModel(this BusinessAccount bm)
        {
            if (bm == null)
                return null;

            // Unlike the outgoing direction, RecentSearches is not capped here, so every search
            // the service returns is stored. Persons and RecentSearches need no ?. because C#
            // allows an extension method to be called on a null receiver, and the list mappers
            // return null themselves.
            return new AppAccount
            {
                AccountID = bm.AccountID,
                CreatedDate = bm.CreatedDate,
                UserName = bm.UserName,
                PartnerCode = bm.PartnerCode,
                LocationChoiceID = bm.LocationChoiceID,
                AccountSearchZip = bm.AccountSearchZip,
                Persons = bm.People.ToDataModels(),
                RecentSearches = bm.RecentSearches.ToDataModels()
            };
        }

        /// <summary>
        /// Each entry goes through the single-item ToDataModel below and keeps its position, so a
        /// null entry comes back as null at the same index.
        /// </summary>
        public static List<AppDrugSearch> ToDataModels(this List<BusinessDrugSearch> bms)
        {
            if (bms == null)
                return null;

            return bms.Select(bm => bm.ToDataModel()).ToList();
        }

        /// <summary>
        /// DrugSearch fields map one to one in both directions, so a round trip keeps all four
        /// values.
        /// </summary>
        public static AppDrugSearch ToDataModel(this BusinessDrugSearch data)
        {
            if (data == null)
                return null;

            return new AppDrugSearch
            {
                DrugSearchId = data.DrugSearchId,
                DrugName = data.DrugName,
                SearchedOn = data.SearchedOn,
                SearchedFrom = data.SearchedFrom
            };
        }

        /// <summary>
        /// Takes IEnumerable rather than List so the Take(10) sequence from the account mapper can
        /// be passed in directly. ToList runs that deferred query once, here.
        /// </summary>
        public static List<BusinessDrugSearch> ToBusinessModels(this IEnumerable<AppDrugSearch> bms)
        {
            if (bms == null)
                return null;

            return bms.Select(bm => bm.ToBusinessModel()).ToList();
        }

        public static BusinessDrugSearch ToBusinessModel(this AppDrugSearch data)
        {
            if (data == null)
                return null;

            return new BusinessDrugSearch
            {
                DrugSearchId = data.DrugSearchId,
                DrugName = data.DrugName,
                SearchedOn = data.SearchedOn,
                SearchedFrom = data.SearchedFrom
            };
        }

        /// <summary>
        /// A null person inside the list maps to a null entry; it is not removed.
        /// </summary>
        public static List<BusinessPerson> ToBusinessModels(this List<AppPerson> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToBusinessModel()).ToList();
        }

        /// <summary>
        /// Only PersonId, names, birth date and email are copied at the person level. The child
        /// lists are mapped separately, and the prescriptions leave with no owner key, because the
        /// prescription mapper sets none.
        /// </summary>
        public static BusinessPerson ToBusinessModel(this AppPerson data)
        {
            if (data == null)
                return null;

            return new BusinessPerson
            {
                PersonId = data.PersonId,
                FirstName = data.FirstName,
                LastName = data.LastName,
                BirthDate = data.BirthDate,
                EmailAddress = data.EmailAddress,

                Prescriptions = data.Prescriptions.ToBusinessModels(),
                Addresses = data.Addresses.ToBusinessModels(),
                PhoneNumbers = data.Phones.ToBusinessModels()
            };
        }

        /// <summary>
        /// Builds one AppPerson per service person, each with freshly built child lists, so no
        /// entity instance ends up shared between two people.
        /// </summary>
        public static List<AppPerson> ToDataModels(this List<BusinessPerson> bms)
        {
            if (bms == null)
                return null;

            return bms.Select(d => d.ToDataModel()).ToList();
        }

        /// <summary>
        /// Card is kept locally as CardID, but ToBusinessModel never sends it back.
        /// </summary>
        public static AppPerson ToDataModel(this BusinessPerson bm)
        {
            if (bm == null)
                return null;

            // The person's own PersonId is handed down to every prescription, because nothing in
            // the service prescription mapping carries an owner key. Addresses and phones get no
            // parent key from this code.
            return new AppPerson
            {
                PersonId = bm.PersonId,
                FirstName = bm.FirstName,
                LastName = bm.LastName,
                BirthDate = bm.BirthDate,
                EmailAddress = bm.EmailAddress,
                CardID = bm.Card,

                Prescriptions = bm.Prescriptions.ToDataModels(bm.PersonId),
                Addresses = bm.Addresses.ToDataModels(),
                Phones = bm.PhoneNumbers.ToDataModels()
            };
        }

        /// <summary>
        /// A null prescription list reaches here from ToBusinessModel(AppPerson) without a ?. check
        /// and comes back as null, not as an empty list.
        /// </summary>
        public static List<BusinessPrescription> ToBusinessModels(this List<AppPrescription> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToBusinessModel()).ToList();
        }

        /// <summary>
        /// Copies eleven fields and leaves out the local PersonId. The link to the person then
        /// exists only through nesting under BusinessPerson.
        /// </summary>
        public static BusinessPrescription ToBusinessModel(this AppPrescription data)
        {
            if (data == null)
                return null;

            return new BusinessPrescription
            {
                PrescriptionId = data.PrescriptionId,
                Gpi = data.Gpi,
                Ndc = data.Ndc,
                Nabp = data.Nabp,
                SeoName = data.SeoName,
                IsGeneric = data.IsGeneric,
                Quantity = data.Quantity,
                IsActive = data.IsActive,
                AddedOn = data.AddedOn,
                RemovedOn = data.RemovedOn,
                WillRefillOn = data.WillRefillOn
            };
        }

        /// <summary>
        /// Every prescription in the list gets the same personId.
        /// </summary>
        public static List<AppPrescription> ToDataModels(this List<BusinessPrescription> datas, long personId)
        {
            // For a person with PersonId 7 and three service prescriptions, the result is three
            // entities in the same order, each with PersonId 7, even if the service list came from
            // elsewhere.
            if (datas == null)
                return null;

            return datas.Select(d => d.ToDataModel(personId)).ToList();
        }

        public static AppPrescription ToDataModel(this BusinessPrescription data, long personId)
        {
            if (data == null)
                return null;

            // Copies the same eleven fields as ToBusinessModel plus PersonId. Inactive or removed
            // prescriptions are copied like active ones, with no filtering on IsActive or
            // RemovedOn.
            return new AppPrescription
            {
                PersonId = personId,
                PrescriptionId = data.PrescriptionId,
                Gpi = data.Gpi,
                Ndc = data.Ndc,
                SeoName = data.SeoName,
                Nabp = data.Nabp,
                IsGeneric = data.IsGeneric,
                Quantity = data.Quantity,
                IsActive = data.IsActive,
                AddedOn = data.AddedOn,
                RemovedOn = data.RemovedOn,
                WillRefillOn = data.WillRefillOn
            };
        }

        /// <summary>
        /// Keeps order and count, so the service sees addresses in the same sequence as the local
        /// list.
        /// </summary>
        public static List<BusinessAddress> ToBusinessModels(this List<AppAddress> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToBusinessModel()).ToList();
        }

        /// <summary>
        /// Address fields map one to one both ways. AddressTypeId is passed through as is, with no
        /// check on its value.
        /// </summary>
        public static BusinessAddress ToBusinessModel(this AppAddress data)
        {
            if (data == null)
                return null;

            return new BusinessAddress
            {
                AddressId = data.AddressId,
                AddressTypeId = data.AddressTypeId,
                Address1 = data.Address1,
                Address2 = data.Address2,
                City = data.City,
                StateAbbreviation = data.StateAbbreviation,
                ZipCode = data.ZipCode
            };
        }

        public static List<AppAddress> ToDataModels(this List<BusinessAddress> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToDataModel()).ToList();
        }

        /// <summary>
        /// Builds a new entity that carries the service AddressId, so that key decides whether a
        /// later save inserts or updates the row.
        /// </summary>
        public static AppAddress ToDataModel(this BusinessAddress data)
        {
            if (data == null)
                return null;

            return new AppAddress
            {
                AddressId = data.AddressId,
                AddressTypeId = data.AddressTypeId,
                Address1 = data.Address1,
                Address2 = data.Address2,
                City = data.City,
                StateAbbreviation = data.StateAbbreviation,
                ZipCode = data.ZipCode
            };
        }

        /// <summary>
        /// Same pattern as the other list mappers: null in gives null out, and a null phone inside
        /// the list stays a null entry.
        /// </summary>
        public static List<BusinessPhone> ToBusinessModels(this List<AppPhone> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToBusinessModel()).ToList();
        }

        /// <summary>
        /// PhoneTypeID is sent under the service name PhoneType. Number and extension are copied
        /// exactly as stored, with no formatting or validation.
        /// </summary>
        public static BusinessPhone ToBusinessModel(this AppPhone data)
        {
            if (data == null)
                return null;

            return new BusinessPhone
            {
                PhoneID = data.PhoneID,
                PhoneType = data.PhoneTypeID,
                Extension = data.Extension,
                PhoneNumber = data.PhoneNumber
            };
        }

        /// <summary>
        /// Maps the service PhoneNumbers list, so the local Phones list mirrors the service list in
        /// order and length.
        /// </summary>
        public static List<AppPhone> ToDataModels(this List<BusinessPhone> datas)
        {
            if (datas == null)
                return null;

            return datas.Select(d => d.ToDataModel()).ToList();
        }

        /// <summary>
        /// The service's PhoneType becomes PhoneTypeID here, and ToBusinessModel reverses that.
        /// </summary>
        public static AppPhone ToDataModel(this BusinessPhone data)
        {
            if (data == null)
                return null;

            return new AppPhone
            {
                PhoneID = data.PhoneID,
                PhoneTypeID = data.PhoneType,
                Extension = data.Extension,
                PhoneNumber = data.PhoneNumber
            };
        }
    }
}
