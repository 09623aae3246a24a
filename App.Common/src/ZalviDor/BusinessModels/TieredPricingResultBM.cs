/*
 * Holds what TieredPricingMapper builds from a tiered pricing reply: for each pharmacy, its
 * address, distance and one price per partner user.
 */
using System.Collections.Generic;

namespace App.Common.ZalviDor.BusinessModels
{
    /// <summary>
    /// Prices of one drug at each pharmacy; ErrorDetails is null when the quote succeeded.
    /// </summary>
    public class TieredPricingResultBM
    {
        /// <summary>
        /// The mapper leaves this null on success. On failure it is never null: if the reply gave
        /// no error text, it is an empty array.
        /// </summary>
        public string[] ErrorDetails { get; set; }
        /// <summary>
        /// Null when the reply had no value or no pharmacy pricings.
        /// </summary>
        public List<PharmacyBM> Pharmacies { get; set; }

        public class PharmacyBM
        {
            public string Name { get; set; }
            public string AddressLine1 { get; set; }
            public string AddressLine2 { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string ZIP { get; set; }
            public decimal Distance { get; set; }
            public List<PriceDetailBM> PriceDetails { get; set; }
        }

        public class PriceDetailBM
        {
            public string PartnerUsername { get; set; }
            public decimal Price { get; set; }
        }
    }
}
