using System.Collections.Generic;
using App.Common.Models;

namespace App3.DataAccess.ServiceModels
{
    public class LoginRequestBM : BaseSerializableBM
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class AccountRequestBM : BaseSerializableBM
    {
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string ZipCode { get; set; }
    }

    public class AccountResponseBM
    {
        public AccountCreationResult Result { get; set; }
    }

    public class CouponBM
    {
        public string CouponName { get; set; }
        public string CouponDescription { get; set; }
        public string Link { get; set; }
    }

    public class FAQBM
    {
        public string QuestionText { get; set; }
        public string AnswerText { get; set; }
    }

    public class FeedbackBM : BaseSerializableBM
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string AppGuid { get; set; }
    }

    public class PartnerUrlBM
    {
        public string WebURL { get; set; }
    }

    public class DeviceBM : BaseSerializableBM
    {
        public long AccountId { get; set; }
        public string UserName { get; set; }
        public string InstallId { get; set; }
        public string OS { get; set; }
        public bool IsActive { get; set; }
    }

    public class DrugNameBM
    {
        public string DrugName { get; set; }
    }

    public class DrugStrengthBM
    {
    }

    public class DrugBM
    {
        public string DrugName { get; set; }
        public string BrandName { get; set; }
        public string GenericName { get; set; }
        public string SeoName { get; set; }
        public string GPI { get; set; }
        public string NDC { get; set; }
        public string DosageForm { get; set; }
        public string Strength { get; set; }
        public string StrengthUOM { get; set; }
    }

    public class PharmacySearchRequestBM : BaseSerializableBM
    {
        public bool DeDupeResults { get; set; }
        public int Mileage { get; set; }
        public string ZipCode { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
    }

    public class PricingRequestBM : BaseSerializableBM
    {
        public List<LocationBM> Locations { get; set; }
        public bool StripResults { get; set; }
        public List<string> NABPs { get; set; }
        public List<DrugRequestBM> DrugsToPrice { get; set; } = new List<DrugRequestBM>();

        public class DrugRequestBM
        {
            public string GPI { get; set; }
            public string NDC { get; set; }
            public string Quantity { get; set; }
        }

        public class LocationBM
        {
            public string NABP { get; set; }
            public string PharmacyGroup { get; set; }
        }
    }

    public class PricingResponseBM
    {
        public List<DrugPricingBM> DrugPricing { get; set; }

        public class DrugPricingBM
        {
            public bool IsBrandSuppressed { get; set; }
            public bool IsGenericSuppressed { get; set; }
            public List<PharmacyPriceBM> PharmacyPrices { get; set; }
        }

        public class PharmacyPriceBM
        {
            public decimal? GenericPrice { get; set; }
            public decimal? BrandPrice { get; set; }
            public string NABP { get; set; }
        }
    }
}
