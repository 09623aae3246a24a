/*
 * The request and reply of the view-card call. The request carries device details, UTM tags, the
 * chosen drug, pharmacy, price, quantity, form and dosage, plus a group and member number. The
 * reply gives the card's BIN, PCN, group and member numbers, contact and prospect ids, segment
 * code and the card's URL.
 */
namespace App.Common.ZalviDor.BusinessModels
{
    public class ViewCardRequestBM
    {
        public string ExclusiveUser { get; set; }
        public string ExclusivePass { get; set; }
        public string DeviceName { get; set; }
        public string DeviceBuild { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceVersion { get; set; }
        /// <summary>
        /// ContactId is nullable here, while the reply's ContactID is a plain int and reads 0 when
        /// it is absent.
        /// </summary>
        public int? ContactId { get; set; }
        public string UTMCampaign { get; set; }
        public string UTMMedium { get; set; }
        public string UTMSource { get; set; }
        public string UTMType { get; set; }
        public string DrugName { get; set; }
        public string PharmacyName { get; set; }
        /// <summary>
        /// Price and Quantity are sent as text, not numbers.
        /// </summary>
        public string Price { get; set; }
        public string Quantity { get; set; }
        public string Form { get; set; }
        public string Dosage { get; set; }
        public string GroupNumber { get; set; }
        public string MemberNumber { get; set; }
    }

    public class ViewCardResponseBM
    {
        public string BIN { get; set; }
        public string PCN { get; set; }
        public string GroupNumber { get; set; }
        public string MemberNumber { get; set; }
        public int ContactID { get; set; }
        public int ProspectID { get; set; }
        public string SegmentCode { get; set; }
        public string CardUrl { get; set; }
    }
}
