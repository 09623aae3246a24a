/*
 * Carries the inputs of a drug price lookup: drug identifiers, the quantity as text, and a
 * location by ZIP or coordinates. Optional fields narrow the pricing to one pharmacy.
 */
using App.Common.ZalviDor.BusinessModels;

namespace App3.SharedClasses
{
    public class PriceRequest
    {
        public string NDC { get; set; }
        public string GPI { get; set; }
        public string Quantity { get; set; }
        public string ZipCode { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        // for Pharmacy Pricing
        public string SpecificNABP { get; set; }
        public string SpecificPharmacyName { get; set; }
    }
}
