/*
 * Holds a fixed copy of one stored card record's partner and member fields, plus an image URL
 * passed in separately.
 */
namespace App3.Interfaces
{
    public class CardInfo
    {
        public string PartnerUserName { get; private set; }

        public string CardImageUrl { get; private set; }

        public int ContactId { get; private set; }

        public string MemberNumber { get; private set; }

        public string GroupNumber { get; private set; }

        public string BIN { get; private set; }

        public string PCN { get; private set; }

        /// <summary>
        /// Copies every field from the record except the image URL, which comes from the url
        /// argument; a null record throws on the first read.
        /// </summary>
        public CardInfo(DataAccess.LocalDB.EntityModels.CardData data, string url)
        {
            PartnerUserName = data.PartnerUserName;
            ContactId = data.ContactId;
            MemberNumber = data.MemberNumber;
            GroupNumber = data.GroupNumber;
            BIN = data.BIN;
            PCN = data.PCN;
            // Private setters mean these values cannot change after construction.
            CardImageUrl = url;
        }
    }
}
