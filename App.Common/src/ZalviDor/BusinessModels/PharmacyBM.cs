/*
 * A pharmacy as a search returns it: name, NABP, chain code, distance, coordinates and postal
 * address. It is a different type from TieredPricingResultBM.PharmacyBM, which names its address
 * fields differently.
 */
namespace App.Common.ZalviDor.BusinessModels
{
    public class PharmacyBM
    {
        public string Name { get; set; }
        public string NABP { get; set; }
        public string NcpdpChainCode { get; set; }
        public decimal Distance { get; set; }
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }
}
