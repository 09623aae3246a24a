/*
 * Plain data holder for one hadith row, with narration source, number, book, grade, Arabic text
 * and translation as settable properties.
 */
namespace App3.DB
{
    public class Hadist
    {
        public int Id { get; set; }
        public string Riwayat { get; set; }
        public int Nomor { get; set; }
        public string Kitab { get; set; }
        public string Derajat { get; set; }
        public string Menurut { get; set; }
        public string Teks { get; set; }
        public string Terjemahan { get; set; }
    }
}
