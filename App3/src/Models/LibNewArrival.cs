/*
 * A plain data holder for one new library arrival; every field, publication year included, is kept
 * as text.
 */
namespace App3.Models
{
    /// <summary>A book newly in the library's stock.</summary>
    public class LibNewArrival
    {
        public string Img_Url { get; set; }
        public string Stock_Name { get; set; }
        public string PublicationPlace { get; set; }
        public string PublicationYear { get; set; }
        public string Edition { get; set; }
        public string Review { get; set; }
    }
}
