/*
 * Price lookup request wrapped under Value, for one NDC at a decimal Quantity near a ZipCode or
 * coordinates.
 */
using App.Common.Models;

namespace App.Common.ZalviDor.Models
{
    public class TieredPricingRequest : BaseSerializableBM
    {
        public Request Value { get; set; }

        public class Request
        {
            public string NDC { get; set; }
            public decimal Quantity { get; set; }
            public string ZipCode { get; set; }
            public int Distance { get; set; }
            public int MaxResults { get; set; }
            public bool ConsolidatePharmacies { get; set; }
            public bool SearchByDistance { get; set; }
            public string NABP { get; set; }
            public int TenantId { get; set; }
            /// <summary>
            /// Latitude and Longitude are strings here, unlike the nullable decimals in
            /// SearchPharmacyRequest, so callers must format coordinates as text.
            /// </summary>
            public string Latitude { get; set; }
            public string Longitude { get; set; }
        }
    }
}
