/*
 * Declares the asynchronous web API calls for drug names and strengths, pharmacy search, pricing,
 * top searches, coupons, account login, creation, saving and syncing, FAQs, feedback, partner
 * codes and device registration. It extends IWebApiServiceInterface from App.Common.WebApi.
 */
using System.Threading.Tasks;
using System.Collections.Generic;
using App.Common.WebApi;
using App3.DataAccess.ServiceModels;

namespace App3.Interfaces
{
    public interface IApi : IWebApiServiceInterface
    {
        Task<List<DrugNameBM>> GetDrugNames(string name);
        Task<List<DrugStrengthBM>> GetDrugStrengths(string name);
        Task<List<PharmacyBM>> GetClosestPharmacies(PharmacySearchRequestBM request);
        Task<PricingResponseBM> Pricing(PricingRequestBM request);
        Task<List<string>> TopSearches();
        Task<List<CouponBM>> Coupons(string drug);
        Task<AccountBM> Login(LoginRequestBM request);
        Task<bool> ForgotPassword(string userName);
        /// <summary>
        /// Returns an AccountResponseBM, unlike Login, SaveAccount and SyncAccount, which return an
        /// AccountBM.
        /// </summary>
        Task<AccountResponseBM> CreateAccount(AccountRequestBM req);
        Task<AccountBM> SaveAccount(AccountBM account);
        Task<List<DrugSearchBM>> SaveDrugSearch(long accountId, DrugSearchBM drug);
        /// <summary>
        /// Takes both the account id and the user name.
        /// </summary>
        Task<AccountBM> SyncAccount(long id, string user);
        Task<List<FAQBM>> GetFAQs(bool onlyEnabled);
        Task<bool> Feedback(FeedbackBM model);
        Task<List<PartnerUrlBM>> GetPartnerCodes();
        Task<bool> RegisterDevice(DeviceBM device);
        Task<bool> UnRegisterDevice(DeviceBM device);
    }
}
