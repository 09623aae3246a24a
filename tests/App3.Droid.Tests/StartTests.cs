/*
 * Starts the Android app as the launcher does. It checks that the home tab's surah and verse
 * spinners are filled from the database and that no errors were raised.
 */
using System.Text.RegularExpressions;
using DeviceStub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App3.Droid.Tests
{
    /// <summary>The app started as the phone starts it, from its launcher activity.</summary>
    public class StartTests
    {
        [Fact]
        public void HomeTabShowsTheSurahListFromTheDatabase()
        {
            var phone = Phone.Start("android");
            var screen = phone.Screen();

            Assert.Contains("== UtamaActivity \"Qur'an Guard\" ==\n", screen);
            Assert.Contains("[tabs] *Beranda* | Pengaturan | Bantuan | Tentang\n", screen);
            // The selected item is marked with asterisks. There are 114 surahs with the first
            // selected, and Al-Baqarah's verse list ends at 286.
            var surahs = Regex.Match(screen, "Spinner spinnerSurat: (.*)\n").Groups[1].Value.Split(" | ");
            Assert.Equal((114, "*Al-Fatihah*", "Al-Baqarah", "An-Naas"), (surahs.Length, surahs[0], surahs[1], surahs[113]));
            Assert.Contains("Spinner spinnerAyat: *1 : بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ* | 2 : ", screen);
            Assert.Contains(" | 285 :  | 286 : \n", phone.Run("pick spinnerSurat Al-Baqarah"));
            Assert.Empty(phone.Errors);
        }
    }
}
