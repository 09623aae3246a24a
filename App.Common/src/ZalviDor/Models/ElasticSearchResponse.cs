/*
 * One search hit with its type, relevance score and display name, plus a Location holding decimal
 * lat and lon.
 */
namespace App.Common.ZalviDor.Models
{
    public class ElasticSearchResponse
    {
        public string hit_type { get; set; }
        public float score { get; set; }
        public string display_name { get; set; }
        public string id { get; set; }
        public Location location { get; set; }
        public string seo_name { get; set; }
        public string ndc { get; set; }

        public class Location
        {
            public decimal lat { get; set; }
            public decimal lon { get; set; }
        }
    }
}
