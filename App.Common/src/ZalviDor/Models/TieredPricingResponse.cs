/*
 * Tiered pricing result whose envelope uses string arrays for ErrorDetails, Errors and Warnings.
 * Value holds one NDC and quantity with a list of pharmacies, each carrying its own array of
 * prices.
 */
namespace App.Common.ZalviDor.Models
{
    public class TieredPricingResponse
    {
        public string[] ErrorDetails { get; set; }
        public string[] Errors { get; set; }
        public bool HasWarnings { get; set; }
        public bool Success { get; set; }
        public string[] Warnings { get; set; }
        public Result Value { get; set; }

        /// <summary>
        /// NDC and Quantity appear once on Result, so every price under PharmacyPricings belongs to
        /// this one NDC and quantity.
        /// </summary>
        public class Result
        {
            public bool IsLegalEligible { get; set; }
            public string NDC { get; set; }
            public Pharmacypricing[] PharmacyPricings { get; set; }
            public decimal Quantity { get; set; }
        }

        /// <summary>
        /// Pairs one Pharmacy with an array of Pricing entries, so a pharmacy can list several
        /// prices, for example one per PBAClientId.
        /// </summary>
        public class Pharmacypricing
        {
            public Pharmacy Pharmacy { get; set; }
            public Pricing[] Prices { get; set; }
        }

        public class Pharmacy
        {
            public Address Address { get; set; }
            public decimal Distance { get; set; }
            public string LogoUrl { get; set; }
            public string NABP { get; set; }
            public string Name { get; set; }
            public string NcpdpChaincode { get; set; }
        }

        public class Address
        {
            public string Address1 { get; set; }
            public string Address2 { get; set; }
            public string City { get; set; }
            /// <summary>
            /// Latitude and Longitude are float here but decimal in SearchPharmacyResponse.Address.
            /// </summary>
            public float Latitude { get; set; }
            public float Longitude { get; set; }
            public string PostalCode { get; set; }
            public string State { get; set; }
        }

        public class Pricing
        {
            public ExclusivePriceDetails ExclusivePriceDetails { get; set; }
            public string FormattedPrice { get; set; }
            public int PBAClientId { get; set; }
            public string PBAClientName { get; set; }
            public string PartnerPassword { get; set; }
            public string PartnerUser { get; set; }
            /// <summary>
            /// Price is the decimal amount and FormattedPrice is a separate text form; nothing here
            /// keeps the two in step.
            /// </summary>
            public decimal Price { get; set; }
            public bool RequiresMembership { get; set; }
        }

        public class ExclusivePriceDetails
        {
            public string Description { get; set; }
            public int Modifier { get; set; }
            public string Title { get; set; }
        }
    }
}
