/*
 * Keeps the user's discount cards in memory, loaded from the local CardCache table, and creates
 * new ones by registering a contact with the contact service. AddCard returns the cached card for
 * a partner user name if one exists. Otherwise it adds device details to the request, gets contact
 * numbers, and stores the new card in memory and, for signed-in users, in the database. LoadCards
 * has no awaits, so the constructor's call finishes the load before returning. FlushCards empties
 * only the memory list.
 */
using App.Common.ZalviDor;
using App.Common.ZalviDor.BusinessModels;
using App.Common.ZalviDor.Mappers;
using App.Common.ZalviDor.Models;
using App.Common.WebApi;
using App3.DataAccess.LocalDB;
using App3.DataAccess.LocalDB.EntityModels;
using App3.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace App3.Helpers
{
    public class CardService : ICardService
    {
        private readonly IAccountHelper _accountHelper;
        private readonly IWebApiCaller<IContactServiceApi> _contactCaller;
        private readonly IWebApiCaller<IAmpApi> _ampCaller;
        private readonly string _partnerUsername;
        private readonly string _partnerPassword;
        /// <summary>
        /// The in-memory card list: replaced by each LoadCards, appended by AddCard, cleared by
        /// FlushCards.
        /// </summary>
        private List<CardInfo> _cardCache;

        public bool HasLoaded { get; private set; }

        public ReadOnlyCollection<CardInfo> Cards
        {
            // Wraps the live list rather than a snapshot, so later adds and flushes show through a
            // wrapper a caller already holds.
            get { return _cardCache?.AsReadOnly(); }
        }

        /// <summary>
        /// The contact-service credentials kept here are defaults, used whenever a request brings
        /// no exclusive user or password of its own.
        /// </summary>
        public CardService(IAppSettings settings, IAccountHelper accountHelper)
        {
            _accountHelper = accountHelper;
            _contactCaller = new WebCaller<IContactServiceApi>(new ContactServiceRoutes
            {
                Url = settings.ContactServiceUrl,
            });
            _ampCaller = new WebCaller<IAmpApi>(new AmpApiRoutes
            {
                Url = settings.AmpApiUrl
            });
            _partnerUsername = settings.ContactServiceUser;
            _partnerPassword = settings.ContactServicePass;
            LoadCards();
        }

        public async Task LoadCards()
        {
            HasLoaded = false;
            // The list is replaced before the database read, so if the read fails the cache stays
            // empty and HasLoaded stays false.
            _cardCache = new List<CardInfo>();

            try
            {
                List<CardData> cardCache;
                using (var db = new Context())
                {
                    cardCache = db.CardCache.ToList();
                }
                _cardCache.AddRange(cardCache.Select(i => new CardInfo(i, string.Empty)));
                HasLoaded = true;
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        public async Task<CardInfo> AddCard(ViewCardRequestBM request)
        {
            var user = request.ExclusiveUser ?? _partnerUsername;
            // Cards are keyed by the exclusive user if given, else the default partner name,
            // ignoring case. For example, a second request with no ExclusiveUser returns the first
            // one's card with no service call.
            var existing = _cardCache.FirstOrDefault(c => c.PartnerUserName.Equals(user,StringComparison.InvariantCultureIgnoreCase));
            if (existing != null)
            {
                return existing; //already did this one
            }
            // Device fields are overwritten here so CreateContact sends them as tracking data.
            request.DeviceName = DeviceInfo.Platform.ToString();
            request.DeviceBuild = AppInfo.VersionString;
            request.DeviceModel = DeviceInfo.Model;
            request.DeviceVersion = $"{DeviceInfo.Platform} {DeviceInfo.VersionString}";
#pragma warning disable CS0618 // Type or member is obsolete

            var contactResponse = await CreateContact(request);
#pragma warning restore CS0618 // Type or member is obsolete
            // CreateContact returns null on any failure and has already logged it.
            if (contactResponse == null)
            {
                return null; //there was an error, stop here
            }

            var cacheItem = new CardData
            {
                PartnerUserName = user,
                ContactId = contactResponse.ContactID,
                GroupNumber = contactResponse.GroupNumber,
                MemberNumber = contactResponse.MemberNumber,
                BIN = contactResponse.BIN,
                PCN = contactResponse.PCN,
            };
            CardInfo info;
            // Only signed-in users get the card saved; for others it lasts only until the next
            // LoadCards or FlushCards.
            if (_accountHelper.IsSignedIn)
            {
                using (var db = new Context())
                {
                    db.CardCache.Add(cacheItem);
                    db.SaveChanges();
                }

                
            }
            info = new CardInfo(cacheItem, "");
            _cardCache.Add(info);
            return info;
        }
        
        /// <summary>
        /// When the request already carries a ContactId, no service call is made and the response
        /// copies the request's group, member and contact numbers, leaving BIN and PCN unset.
        /// Otherwise a new contact is registered.
        /// </summary>
        private async Task<ViewCardResponseBM> CreateContact(ViewCardRequestBM request)
        {
            try
            {
                var response = new ViewCardResponseBM();
                if (!request.ContactId.HasValue)
                {
                    // Exclusive user and password override the defaults independently, so a
                    // request can pair its own user with the default password.
                    var contactRequest = new ContactRequest()
                    {
                        PartnerUsername = request.ExclusiveUser ?? _partnerUsername,
                        PartnerPassword = request.ExclusivePass ?? _partnerPassword,
                        SendEmail = false,
                        SendSMS = false,
                        SendPDF = false,
                        ContactValues = new ContactValues()
                        {
                            ContactTypeId = 93,
                            UTMCampaign = request.UTMCampaign,
                            UTMMedium = request.UTMMedium,
                            UTMSource = request.UTMSource,
                            UTMType = request.UTMType
                        }
                    };
                    // Each tracking entry is added only when its value is non-empty; if none are,
                    // ContactTrackingData is left unset rather than sent as an empty array.
                    var trackingData = new List<ContactTrackingData>();
                    if (!string.IsNullOrEmpty(request.DrugName))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "Prescription", Value = request.DrugName });
                    }
                    if (!string.IsNullOrEmpty(request.PharmacyName))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "PharmacyName", Value = request.PharmacyName });
                    }
                    if (!string.IsNullOrEmpty(request.Price))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "PrescriptionCost", Value = request.Price });
                    }
                    if (!string.IsNullOrEmpty(request.Quantity))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "PrescriptionQuantity", Value = request.Quantity });
                    }
                    if (!string.IsNullOrEmpty(request.Form))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "PrescriptionForm", Value = request.Form });
                    }
                    if (!string.IsNullOrEmpty(request.Dosage))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "PrescriptionDosage", Value = request.Dosage });
                    }
                    if (!string.IsNullOrEmpty(request.DeviceBuild))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "DeviceBuild", Value = request.DeviceBuild });
                    }
                    if (!string.IsNullOrEmpty(request.DeviceName))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "DeviceName", Value = request.DeviceName });
                    }
                    if (!string.IsNullOrEmpty(request.DeviceVersion))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "DeviceVersion", Value = request.DeviceVersion });
                    }
                    if (!string.IsNullOrEmpty(request.DeviceModel))
                    {
                        trackingData.Add(new ContactTrackingData() { Key = "DeviceModel", Value = request.DeviceModel });
                    }
                    if (trackingData.Any())
                    {
                        contactRequest.ContactTrackingData = trackingData.ToArray();
                    }
                    // Only the first returned contact is used. A missing or empty Contacts list
                    // makes this throw, and the catch turns that into a null result.
                    var contact = (await _contactCaller.CallMethodAsync(c => c.AddContact(contactRequest))).Contacts.First();
                    response.BIN = contact.BIN;
                    response.PCN = contact.PCN;
                    response.GroupNumber = contact.GroupNumber;
                    response.MemberNumber = contact.MemberNumber;
                    response.ContactID = contact.ContactId;
                    response.ProspectID = contact.ProspectId;
                    response.SegmentCode = contact.SegmentCode;
                }
                else
                {
                    response.GroupNumber = request.GroupNumber;
                    response.MemberNumber = request.MemberNumber;
                    response.ContactID = request.ContactId.Value;
                }
                return response;
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                return null;
            }
        }

        private async Task<ViewCardResponseBM> GetCardImageUrl(int contactId, string groupNumber, string memberNumber)
        {
            try
            {
                var response = new ViewCardResponseBM();
                var cardResponse = await _ampCaller.CallMethodAsync(a => a.GetCardImage(contactId, groupNumber, memberNumber));
                response.CardUrl = cardResponse.Result;
                return response;
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// Clears the shared list in place, so any Cards wrapper obtained earlier also reads as
        /// empty. Database rows are kept, so the next LoadCards brings saved cards back.
        /// </summary>
        public void FlushCards()
        {
            _cardCache.Clear();
            HasLoaded = false;
        }
    }
}
