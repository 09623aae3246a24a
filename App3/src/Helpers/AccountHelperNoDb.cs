/*
 * Keeps the signed-in account in memory, as fetched from the server, and persists only a login
 * flag, user id and user name in Xamarin.Essentials Preferences. Pharmacies and offline drug
 * searches go to the local EF Core database. The constructor moves any leftover local account row
 * into Preferences and, when a login is recorded, starts a background fetch whose result passes
 * through SetAccount. SetAccount fills the cached account, person, address and phone fields that
 * the properties and edit methods read. Edit methods change those cached objects in place and then
 * start Sync on a background task, which sends the whole account and copies a few fields back.
 * Each public method catches exceptions, logs them through Auditor and falls back to an empty
 * list, null or no change.
 */
using App.Common.WebApi;
using App3.DataAccess.LocalDB;
using App3.DataAccess.LocalDB.Account;
using App3.DataAccess.ServiceModels;
using App3.DataAccess.LocalDB.EntityModels;
using App3.Events;
using App3.Interfaces;
using App3.Resources;
using App3.SharedClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.Helpers
{
    /// <summary>
    /// Until SetAccount has run, the cached models below are null, so members that dereference
    /// _person or _account directly need a loaded account with a person.
    /// </summary>
    public class AccountHelperNoDb : IAccountHelper
    {
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly Prism.Events.IEventAggregator _eventAggregator;
        private readonly IPermissions _permissions;
        private readonly ISession _session;
        private readonly IDrugService _drugService;
        /// <summary>
        /// Set only by SetAccount and cleared by SignOut. The address and a found phone are items
        /// inside the account's object graph, so edits to them change the same account that Sync
        /// sends.
        /// </summary>
        private AccountBM _account;
        private PersonBM _person;
        private AddressBM _address;
        private PhoneBM _phone;
        /// <summary>
        /// Guards Sync against overlapping runs: a call made while one is in flight returns at once
        /// without sending anything.
        /// </summary>
        private bool _isSyncing;

        /// <summary>
        /// True only once SetAccount has finished, whereas IsSignedIn can already be true from the
        /// constructor while the server fetch is still pending.
        /// </summary>
        public bool IsFullyLoaded { get; private set; }
        public bool IsSignedIn { get; private set; }

        public string UserName => _account?.UserName;
        /// <summary>
        /// Returns 0 when no account is loaded.
        /// </summary>
        public long AccountId => _account?.AccountID ?? 0;
        public string PartnerCode => _account?.PartnerCode;
        public string FirstName => _person?.FirstName;
        public string LastName => _person?.LastName;
        public string StreetAddress => _address?.Address1;
        public string City => _address?.City;
        public string State => _address?.StateAbbreviation;
        public string Zip => _address?.ZipCode;
        public string PhoneNumber => _phone?.PhoneNumber;
        /// <summary>
        /// Returns DateTime.MinValue when no account is loaded.
        /// </summary>
        public DateTime LastSync => _account?.LastSync ?? DateTime.MinValue;

        public DefaultLocationChoice DefaultLocation => GetLocationChoice();

        public string DefaultLocationZip => GetDefaultLocationZip();

        /// <summary>
        /// Falls back to a fixed code when there is no person or the person has no card.
        /// </summary>
        public string CardId => _person?.Card ?? "FAM720";

        /// <summary>
        /// Reads _person without a null check, so it needs SetAccount to have found a person.
        /// </summary>
        public List<PrescriptionBM> Prescriptions => _person.Prescriptions;

        public AccountHelperNoDb(IWebApiCaller<IApi> apiCaller, Prism.Events.IEventAggregator eventAggregator, IPermissions permissions, ISession session, IDrugService drugService)
        {
            _apiCaller = apiCaller;
            _eventAggregator = eventAggregator;
            _permissions = permissions;
            _session = session;
            _drugService = drugService;
            try
            {
                // An account row with a positive id is copied into Preferences and deleted, so
                // later launches find no row and rely on Preferences alone.
                try
                {
                    // move old local db account into preferences
                    using (var context = new Context())
                    {
                        var existingAccount = context.Accounts.FirstOrDefault(x => x.AccountID > 0);
                        if (existingAccount != null)
                        {   
                            Preferences.Set("FW_LoggedIn", true);
                            Preferences.Set("FW_UserId", existingAccount.AccountID);
                            Preferences.Set("FW_UserName", existingAccount.UserName);

                            context.Accounts.Remove(existingAccount);
                            context.SaveChanges();
                        }
                    }
                }
                catch (Exception e)
                {
                    // A failed migration is only logged; the Preferences login check below still
                    // runs.
                    Auditor.LogError(e);
                }

                if (Preferences.Get("FW_LoggedIn", false)) // offline session user
                {
                    IsSignedIn = true;
                    // Fire-and-forget: the constructor returns before the account is fetched, so
                    // IsSignedIn is true while IsFullyLoaded stays false until SetAccount
                    // completes.
                    Task.Run(GetAccount);
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        private async Task GetAccount()
        {
            // Missing keys give a user id of 0 and the name "Unavailable".
            var userId = Preferences.Get("FW_UserId", 0L);
            var userName = Preferences.Get("FW_UserName", "Unavailable");
            Auditor.SetUserName(userName);

            // A null result leaves nothing cached while IsSignedIn stays true.
            var account = await _apiCaller.CallMethodAsync(api => api.SyncAccount(userId, userName));
            if (account != null)
            {
                SetAccount(account);
                // Runs after SetAccount because it reads _account.LocationChoiceID.
                CheckCurrentLocationPermissions(); //dont await
            }
            
        }

        private async Task CheckCurrentLocationPermissions()
        {
            //check background if available else check foreground
            var checkPermission = await _permissions.CheckPermissionStatusAsync(Permission.LocationAlways);
            // Either background or foreground permission counts as granted.
            if (checkPermission != PermissionStatus.Granted)
            {
                checkPermission = await _permissions.CheckPermissionStatusAsync(Permission.LocationWhenInUse);
            }

            // Only a CurrentLocation choice without any granted location permission is switched to
            // AskEveryTime with no zip, which also starts a Sync.
            if (_account.LocationChoiceID == (int)DefaultLocationChoice.CurrentLocation && checkPermission != PermissionStatus.Granted)
            {
                UpdateDefaultLocation(DefaultLocationChoice.AskEveryTime, null);
            }
        }

        /// <summary>
        /// Writes the login keys first, then clears local prescriptions, stores pharmacies not yet
        /// saved, caches the account graph and publishes AccountSyncEvent and
        /// MedicationHistoryChangedEvent.
        /// </summary>
        public void SetAccount(AccountBM account)
        {
            try
            {
                Preferences.Set("FW_LoggedIn", true);
                Preferences.Set("FW_UserId", account.AccountID);
                Preferences.Set("FW_UserName", account.UserName);

                using (var context = new Context())
                {
                    // wipe out prescriptions
                    context.Database.ExecuteSqlCommand("delete from Prescriptions");

                    account.LastSync = DateTime.Now;

                    // get pharmacies from account prescriptions
                    var pharmacies = account.People.SelectMany(p => p.Prescriptions.Select(d => d.Pharmacy)).ToDataModels()
                        .Where(p => p != null);

                    // skip pharmacies already saved
                    var savedNabps = context.Pharmacies.Select(p => p.NABP).Distinct().ToList();
                    // Example: saved NABPs {A}; incoming pharmacies A, B, B are filtered to B, B,
                    // and the grouping below inserts one B.
                    if ((savedNabps?.Any() ?? false))
                    {
                        pharmacies = pharmacies.Where(p => !savedNabps.Contains(p.NABP)).ToList();
                    }

                    // add to local store
                    foreach (var pharmacyGroup in pharmacies.GroupBy(p => p.NABP))
                    {
                        // Grouping by NABP inserts each pharmacy once even when several
                        // prescriptions share it.
                        context.Pharmacies.Add(pharmacyGroup.FirstOrDefault());
                    }
                    context.SaveChanges();

                    // Assigned only after the pharmacies are saved, so a database failure above
                    // leaves the previous cached account in place.
                    _account = account;

                    //We assume the account only has 1 person for now
                    // Were not saving People to local store because we assume it only has 1 person at a time
                    _person = _account.People?.FirstOrDefault();

                    // Takes the address whose AddressTypeId is 1, or null if the person has none.
                    _address = _person?.Addresses?.FirstOrDefault(a => a.AddressTypeId == 1);
                    // When no phone has PhoneType 1, a new PhoneBM is created but not attached to
                    // the person; UpdatePerson attaches it once a number is entered.
                    _phone = _person?.PhoneNumbers?.FirstOrDefault(a => a.PhoneType == 1) ?? new PhoneBM { PhoneType = 1 };
                    IsSignedIn = true;

                    // Only these three choices write HasLocation and the zip from
                    // DefaultLocationZip into the session; other choices leave the session as it
                    // was.
                    switch (_account?.LocationChoiceID)
                    {
                        case (int)DefaultLocationChoice.CurrentLocation:
                        case (int)DefaultLocationChoice.ProfileZip:
                        case (int)DefaultLocationChoice.OtherZip:
                            _session.Save(SessionKeys.HasLocation, true);
                            _session.Save(SessionKeys.CurrentZip, DefaultLocationZip);
                            break;
                    }

                    // Set before the events are published, so handlers already see the account as
                    // fully loaded.
                    IsFullyLoaded = true;
                    _eventAggregator.GetEvent<AccountSyncEvent>().Publish();
                    _eventAggregator.GetEvent<MedicationHistoryChangedEvent>().Publish();
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public void SignOut()
        {
            try
            {
                _account = null;
                _person = null;
                _address = null;
                _phone = null;
                
                // Clear removes every key in the app's default Preferences, not only the login
                // keys; pharmacies and offline searches in the local database are kept.
                Preferences.Clear();

                IsSignedIn = false;
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public List<string> GetRecentSearches()
        {
            try
            {
                // Newest first, duplicates removed keeping each name's newest position, at most
                // five. Example: A (newest), B, A gives A, B.
                return _account?.RecentSearches
                    ?.OrderByDescending(ds => ds.SearchedOn)
                    .Select(ds => ds.DrugName)
                    .Distinct()
                    .Take(5)
                    .ToList() ?? new List<string>();
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                return new List<string>();
            }
        }

        /// <summary>
        /// async void, so callers cannot await or observe completion; all failures are caught and
        /// logged here.
        /// </summary>
        public async void SaveSearch(string drugName)
        {
            try
            {
                var drug = new DrugSearchBM
                {
                    DrugName = drugName,
                    SearchedFrom = Device.RuntimePlatform,
                    SearchedOn = DateTime.Now
                };

                //locally
                _account.RecentSearches.Add(drug);

                // and on server
                var id = _account.AccountID;
                // The id is copied into a local before the call, so the lambda does not read
                // _account later, for example after SignOut has nulled it. If the server call
                // fails, the local entry stays.
                await _apiCaller.CallMethodAsync(api => api.SaveDrugSearch(id, drug));
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        /// <summary>
        /// Writes straight into the cached objects, so it needs a loaded person and address. If one
        /// is null, the exception is logged and any fields already assigned keep their new values.
        /// </summary>
        public void UpdatePerson(string firstName, string lastName, string street, string city, string state,
            string zip, string phone, string partner)
        {
            try
            {
                _account.PartnerCode = partner;
                _person.FirstName = firstName;
                _person.LastName = lastName;
                _address.Address1 = street;
                _address.City = city;
                _address.StateAbbreviation = state;
                _address.ZipCode = zip;
                _phone.PhoneNumber = phone;
                // Adds the phone only when a number was given, the list exists and the phone is
                // not already in it; this attaches the PhoneBM created in SetAccount.
                if (!string.IsNullOrEmpty(phone) && _person.PhoneNumbers?.Contains(_phone) == false)
                {
                    _person.PhoneNumbers.Add(_phone);
                }

                // Sync runs in the background, so this returns before the server has the change.
                Task.Run(Sync);
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public async Task<List<SavedDrug>> GetSavedDrugs()
        {
            try
            {
                // Without a person there are no prescriptions to resolve, so an empty list is
                // returned.
                if (_person == null)
                {
                    return new List<SavedDrug>();
                }

                using (var context = new Context())
                {
                    // All stored pharmacies are passed with the prescriptions so the drug service
                    // can match them by NABP.
                    List<PharmacyData> savedPharmacies = context.Pharmacies.Select(p => p).ToList();
                    return await _drugService.GetDrugs(Prescriptions, savedPharmacies) ?? new List<SavedDrug>();
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }

            return new List<SavedDrug>();
        }

        /// <summary>
        /// Removes only the first prescription with a matching Gpi. Sync starts even when nothing
        /// was removed.
        /// </summary>
        public void DeletePrescription(SavedDrug drug)
        {
            try
            {
                // check current list
                var existingPrescription = _person.Prescriptions.FirstOrDefault(p => p.Gpi == drug.Gpi);
                if (existingPrescription != null)
                {
                    _person.Prescriptions.Remove(existingPrescription);
                }

                Task.Run(Sync);
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public void SavePrescription(SavedDrug drug, PharmacyData pharmacy)
        {
            try
            {
                // ensure pharmacy record saved
                if (pharmacy != null)
                {
                    using (var context = new Context())
                    {
                        // Inserts the pharmacy only when its NABP is not stored yet, so repeated
                        // saves add no duplicates.
                        if (!context.Pharmacies.Any(p => p.NABP == pharmacy.NABP))
                        {
                            context.Pharmacies.Add(pharmacy);
                            context.SaveChanges();
                        }
                    }
                }

                var prescription = drug.GetPrescription();
                 // A match is first looked up by PrescriptionId and then by Gpi, so saving the
                 // same drug again replaces it instead of adding a second entry.
                 var existingPrescription = _person.Prescriptions.FirstOrDefault(p => p.PrescriptionId == prescription.PrescriptionId) 
                    ?? _person.Prescriptions.FirstOrDefault(p => p.Gpi == prescription.Gpi);


                // Get next available ID
                if (existingPrescription == null)
                {
                    // Picks the smallest positive id not in use. Example: ids 1, 2, 4 give 3.
                    var nextId = 1;
                    while (Prescriptions.Select(p=>p.PrescriptionId).Contains(nextId))
                    {
                        nextId++;
                    }
                    prescription.PrescriptionId = nextId; 
                }
                else
                {
                    // The replacement keeps the old id, so the prescription's identity stays the
                    // same for the server.
                    prescription.PrescriptionId = existingPrescription.PrescriptionId;
                    _person.Prescriptions.Remove(existingPrescription);
                }

                _person.Prescriptions.Add(prescription);

                Task.Run(Sync);
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        /// <summary>
        /// Unlike the other list methods, this returns null on failure.
        /// </summary>
        public async Task<List<PharmacyData>> GetPharmacies()
        {
            try
            {
                using (var context = new Context())
                {
                    var savedDrugs = await GetSavedDrugs();

                    // Only pharmacies with at least one active saved drug are returned, each with
                    // the names of its active drugs.
                    var nabpsWithPrescriptions = savedDrugs.Where(d => d.IsActive).Select(d => d.Nabp).Distinct();

                    // The in-memory NABP list is used inside the query's filter. AsNoTracking
                    // keeps the SavedDrugs assignments below from being tracked by the context.
                    var pharmacies = context.Pharmacies
                        .AsNoTracking()
                        .Where(p => nabpsWithPrescriptions.Contains(p.NABP))
                        .ToList();

                    foreach (var pharmacy in pharmacies)
                    {
                        // Example: active X at pharmacy P, inactive Y at Q gives only P, with
                        // SavedDrugs ["X"].
                        pharmacy.SavedDrugs = savedDrugs.Where(d => d.IsActive && d.Nabp == pharmacy.NABP).Select(d=>d.Name).ToList();
                    }


                    return pharmacies;
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
            return null;
        }

        public void UpdateDefaultLocation(DefaultLocationChoice updatedChoice, string zip)
        {
            try
            {
                _account.LocationChoiceID = (int)updatedChoice;
                // The zip is stored whatever the choice, but GetDefaultLocationZip reads it only
                // for choice 3.
                _account.AccountSearchZip = zip;

                Task.Run(Sync);
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public void SaveSearchOffline(string drugName)
        {
            try
            {
                using (var context = new Context())
                {
                    // Offline searches hang off a placeholder account with id -1, created on first
                    // use. The constructor's migration only looks at positive ids, so it leaves
                    // this row alone.
                    var existingAccount = context.Accounts.FirstOrDefault(x => x.AccountID == -1);
                    if (existingAccount == null)
                    {
                        existingAccount = new Account
                        {
                            AccountID = -1,
                            RecentSearches = new List<DrugSearch>()
                        };
                        context.Accounts.Add(existingAccount);
                    }

                    var drug = new DrugSearch
                    {
                        DrugName = drugName,
                        SearchedFrom = Device.RuntimePlatform,
                        SearchedOn = DateTime.Now,
                        AccountId = existingAccount.AccountID,
                    };

                    context.DrugSearches.Add(drug);

                    context.SaveChanges();
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public List<string> GetRecentSearchesOffline()
        {
            try
            {
                using (var context = new Context())
                {
                    // Loads every stored search into memory, from any account row, then applies
                    // the same newest-first, five-distinct rule as GetRecentSearches.
                    return context.DrugSearches?.ToList()
                        ?.OrderByDescending(ds => ds.SearchedOn)
                        ?.Select(ds => ds.DrugName)
                        ?.Distinct()
                        ?.Take(5)
                        ?.ToList() ?? new List<string>();
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                return new List<string>();
            }
        }

        /// <summary>
        /// Sends the whole cached account, then merges back only the partner code, first and last
        /// name and zip. Nothing is merged unless the response has a person and an address with
        /// AddressTypeId 1.
        /// </summary>
        public async Task Sync()
        {
            try
            {
                if (_account == null || _isSyncing)
                {
                    return;
                }

                _isSyncing = true;
                var updatedAcct = await _apiCaller.CallMethodAsync(api => api.SaveAccount(_account));

                var updatedPerson = updatedAcct?.People?.FirstOrDefault();
                var updatedAddress = updatedPerson?.Addresses?.FirstOrDefault(a => a.AddressTypeId == 1);

                if (updatedAcct != null && updatedPerson != null && updatedAddress != null)
                {
                    var profileChanged = false;
                    if (_account.PartnerCode != updatedAcct.PartnerCode)
                    {
                        _account.PartnerCode = updatedAcct.PartnerCode;
                        profileChanged = true;
                    }

                    var accountInfoChanged = false;
                    if (_person.FirstName != updatedPerson.FirstName)
                    {
                        _person.FirstName = updatedPerson.FirstName;
                        accountInfoChanged = true;
                    }

                    if (_person.LastName != updatedPerson.LastName)
                    {
                        _person.LastName = updatedPerson.LastName;
                        accountInfoChanged = true;
                    }

                    if (_address.ZipCode != updatedAddress.ZipCode)
                    {
                        _address.ZipCode = updatedAddress.ZipCode;
                        accountInfoChanged = true;
                    }

                    // ProfileChangedEvent fires only when a merged field differed, while LastSync
                    // and AccountSyncEvent update on every merged response.
                    if (accountInfoChanged || profileChanged)
                    {
                        _eventAggregator.GetEvent<ProfileChangedEvent>().Publish();
                    }

                    _account.LastSync = DateTime.Now;
                    _eventAggregator.GetEvent<AccountSyncEvent>().Publish();
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }

            // Reset after the try/catch, so a failed call does not leave the guard set and block
            // later syncs.
            _isSyncing = false;
        }

        #region private members

        /// <summary>
        /// Maps stored ids 1 to 4 to choices; a missing account or any other id gives NoSelection.
        /// </summary>
        private DefaultLocationChoice GetLocationChoice()
        {
            switch (_account?.LocationChoiceID)
            {
                case 1:
                    return DefaultLocationChoice.CurrentLocation;
                case 2:
                    return DefaultLocationChoice.ProfileZip;
                case 3:
                    return DefaultLocationChoice.OtherZip;
                case 4:
                    return DefaultLocationChoice.AskEveryTime;
                default:
                    return DefaultLocationChoice.NoSelection;
            }
        }

        /// <summary>
        /// Choice 1 returns a fixed marker instead of a zip, 2 the profile zip, 3 the separate
        /// search zip, and anything else an empty string.
        /// </summary>
        private string GetDefaultLocationZip()
        {
            switch (_account?.LocationChoiceID)
            {
                case 1:
                    return "CURRENT";
                case 2:
                    return Zip;
                case 3:
                    return _account?.AccountSearchZip;
                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
