#region Using Directives
using System.Net.Http;
using App.Common.Models;
#endregion

namespace App.Common.ZalviDor.Models
{
    /// <summary>
    /// Reply model for the card-image route.
    /// </summary>
    public class CardImageResponse
    {
        public string Result { get; set; }
        public bool ErrorOccurred { get; set; }
        public object ErrorMessage { get; set; }
        public string ErrorSeverity { get; set; }
        public object ResponseText { get; set; }
        public int StatusCode { get; set; }
    }

    /// <summary>
    /// The JSON body for "AddContactRequest". It reaches the body through ToString(), which must
    /// produce JSON.
    /// </summary>
    public class ContactRequest : BaseSerializableBM
    {
        public string PartnerUsername { get; set; }
        public string PartnerPassword { get; set; }

        public bool SendEmail { get; set; }
        public bool SendSMS { get; set; }
        public bool SendPDF { get; set; }

        public int EmailContactTypeId { get; set; }
        public int SMSContactTypeId { get; set; }

        public ContactValues ContactValues { get; set; }
        public ContactTrackingData[] ContactTrackingData { get; set; }
        public ProspectValues ProspectValues { get; set; }
    }

    public class ContactValues
    {
        public int ContactTypeId { get; set; }
        public string Creative { get; set; }
        public string UTMCampaign { get; set; }
        public string UTMMedium { get; set; }
        public string UTMSource { get; set; }
        public string UTMType { get; set; }
        public string Phone { get; set; }
    }

    public class ProspectValues
    {
        public int ProspectTypeId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Address Address { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
    }

    public class Address
    {
        public string Address1 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
    }

    public class ContactTrackingData
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Reply to an enrollment request; it lists the contacts that were created.
    /// </summary>
    public class ContactResponse
    {
        public object[] ErrorDetails { get; set; }
        public object[] Errors { get; set; }
        public bool HasWarnings { get; set; }
        public bool Success { get; set; }
        public object[] Warnings { get; set; }
        public Contact[] Contacts { get; set; }
        public object IPLocation { get; set; }
        public int ProspectId { get; set; }
        public bool SentEmail { get; set; }
        public bool SentSMS { get; set; }
    }

    public class Contact
    {
        public string BIN { get; set; }
        public int ContactId { get; set; }
        public int ContactSourceId { get; set; }
        public int ContactTypeId { get; set; }
        public string GroupNumber { get; set; }
        public string MemberNumber { get; set; }
        public int MemberNumberInt { get; set; }
        public string PCN { get; set; }
        public string PDFUrl { get; set; }
        public int ProspectId { get; set; }
        public string SegmentCode { get; set; }

    }
}
