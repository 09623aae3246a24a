/*
 * Pharmacy search result using the usual Success, Errors and Warnings envelope, but the results
 * come in List rather than Value, with TotalCount beside it.
 */
namespace App.Common.ZalviDor.Models
{
    public class SearchPharmacyResponse
    {
        public object[] ErrorDetails { get; set; }
        public object[] Errors { get; set; }
        public bool HasWarnings { get; set; }
        public bool Success { get; set; }
        public object[] Warnings { get; set; }
        public Pharmacy[] List { get; set; }
        /// <summary>
        /// TotalCount is set independently of List, so nothing here makes it equal List.Length.
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// LogoUrl is typed object here, unlike the string LogoUrl in
        /// TieredPricingResponse.Pharmacy, so the two pharmacy classes are not interchangeable.
        /// </summary>
        public class Pharmacy
        {
            public Address Address { get; set; }
            public decimal Distance { get; set; }
            public object LogoUrl { get; set; }
            public string NABP { get; set; }
            public string Name { get; set; }
            public string NcpdpChaincode { get; set; }
        }

        public class Address
        {
            public string Address1 { get; set; }
            public string Address2 { get; set; }
            public string City { get; set; }
            public decimal Latitude { get; set; }
            public decimal Longitude { get; set; }
            public string PostalCode { get; set; }
            public string State { get; set; }
        }
    }
}
