/*
 * Pharmacy search request wrapped under Value; Latitude and Longitude are nullable so they can be
 * left out, and Distance and MaxResults are carried as strings.
 */
using App.Common.Models;

namespace App.Common.ZalviDor.Models
{
    public class SearchPharmacyRequest : BaseSerializableBM
    {
        public Request Value { get; set; }

        public class Request
        {
            public string Name { get; set; }
            public string ZipCode { get; set; }
            public decimal? Latitude { get; set; }
            public decimal? Longitude { get; set; }
            public string Distance { get; set; }
            public string MaxResults { get; set; }
            public int TenantId { get; set; }
        }
    }
}
