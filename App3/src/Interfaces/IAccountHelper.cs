/*
 * Defines the account state for the signed-in user: read-only profile, location, card and sync
 * properties, plus methods that set or clear the account and manage recent searches, saved drugs,
 * prescriptions and pharmacies. Only GetSavedDrugs and GetPharmacies are asynchronous; every other
 * member returns synchronously.
 */
using App3.SharedClasses;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using App3.DataAccess.ServiceModels;
using App3.DataAccess.LocalDB.EntityModels;

namespace App3.Interfaces
{
    public interface IAccountHelper
    {
        bool IsFullyLoaded { get; }
        bool IsSignedIn { get; }
        string UserName { get; }
        long AccountId { get; }
        string PartnerCode { get; }
        string FirstName { get; }
        string LastName { get; }
        string StreetAddress { get; }
        string City { get; }
        string State { get; }
        string Zip { get; }
        string PhoneNumber { get; }
        DateTime LastSync { get; }
        DefaultLocationChoice DefaultLocation { get; }
        string DefaultLocationZip { get; }
        string CardId { get; }
        List<PrescriptionBM> Prescriptions { get; }
        /// <summary>
        /// Takes an AccountBM, the same type IApi returns from Login, SaveAccount and SyncAccount.
        /// </summary>
        void SetAccount(AccountBM account);
        void SignOut();
        List<string> GetRecentSearches();
        void SaveSearch(string drugName);
        void UpdatePerson(string firstName, string lastName, string street, string city, string state, string zip, string phone, string partner);
        Task<List<SavedDrug>> GetSavedDrugs();
        void DeletePrescription(SavedDrug drug);
        /// <summary>
        /// The pharmacy argument defaults to null, so callers can save a drug without one.
        /// </summary>
        void SavePrescription(SavedDrug drug, PharmacyData pharmacy = null);
        Task<List<PharmacyData>> GetPharmacies();
        /// <summary>
        /// zip defaults to null, so callers can pass only the choice.
        /// </summary>
        void UpdateDefaultLocation(DefaultLocationChoice updatedChoice, string zip = null);
        /// <summary>
        /// The offline variants have the same shapes as SaveSearch and GetRecentSearches.
        /// </summary>
        void SaveSearchOffline(string drugName);
        List<string> GetRecentSearchesOffline();
    }
}
