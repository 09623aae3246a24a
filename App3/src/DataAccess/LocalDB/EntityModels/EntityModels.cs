using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace App3.DataAccess.LocalDB.EntityModels
{
    public class PharmacyData
    {
        [Key]
        public string NABP { get; set; }
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string PhoneNumber { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        [NotMapped]
        public List<string> SavedDrugs { get; set; }
    }

    /// <summary>
    /// A discount card, one per partner user.
    /// </summary>
    public class CardData
    {
        [Key]
        public string PartnerUserName { get; set; }
        public int ContactId { get; set; }
        public string GroupNumber { get; set; }
        public string MemberNumber { get; set; }
        public string BIN { get; set; }
        public string PCN { get; set; }
    }

    public class DrugData
    {
        public string Name { get; set; }
        public string BrandName { get; set; }
        public string GenericName { get; set; }
        public string SeoName { get; set; }
        public string GPI { get; set; }
        public string NDC { get; set; }
        public string DoseForm { get; set; }
        public string Strength { get; set; }
    }

    public class PricingCacheItem
    {
        public int Id { get; set; }
        public string GPI { get; set; }
        public string Quantity { get; set; }
        public string ZipCode { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public string NABP { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Data { get; set; }
        public string Pharmacies { get; set; }
    }

    public class GeofenceDetail
    {
        public int Id { get; set; }
        public string Identifier { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int DistanceInMeters { get; set; }
    }
}
