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
            Assert.Contains("Spinner spinnerSurat: *Al-Fatihah* | Al-Baqarah\n", screen);
            Assert.Contains("Spinner spinnerAyat: *1 : بِسْمِ اللَّهِ الرَّحْمَٰنِ الرَّحِيمِ* | 2 : ", screen);
            Assert.Empty(phone.Errors);
        }
    }
}
