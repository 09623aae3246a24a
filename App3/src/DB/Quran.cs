/*
 * Plain data holders for Quran verse rows. Quran carries juz, surah number and name, verse number,
 * text and translation plus two extra "Sekarang" fields. Quran2 pairs a verse number and text with
 * its "Sekarang" counterparts.
 */
namespace App3.DB
{
    public class Quran
    {
        public int Id { get; set; }
        public int Juz { get; set; }
        public int Surah { get; set; }
        public string Nama_Surah { get; set; }
        public int Ayat { get; set; }
        public string Teks { get; set; }
        public string Terjemahan { get; set; }
        public string Nama_Surah_Sekarang { get; set; }
        public string Teks_Sekarang { get; set; }
    }

    public class Quran2
    {
        public int Ayat { get; set; }
        public int Ayat_Sekarang { get; set; }
        public string Teks { get; set; }
        public string Teks_Sekarang { get; set; }
    }
}
