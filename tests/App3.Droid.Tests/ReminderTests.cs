/*
 * Tests the verse card drawn over other apps. Thread() exposes the phone's windows, alarms and
 * overlay permission. Remind returns the screen with the card open, USER_PRESENT acts as an
 * unlock, and btnNext, btnPrev, btnexit and btnClose move through or close the card. Progress is
 * kept in preferences: "id" is a verse index, "target" the verses still to read today, "tampil"
 * whether the reminder is on and "jml_klik" the close count. Tests seed these with Stored and read
 * them with Prefs.
 */
using System.Linq;
using Xunit;

namespace App3.Droid.Tests
{
    /// <summary>The verse reminder: started and stopped on the home tab, the card over other apps at unlock, and what it does.</summary>
    public class ReminderTests
    {
        [Fact]
        public void StartAsksForTheOverlayPermissionFirstThenShowsTheCard()
        {
            var phone = Droid.Start();

            Assert.StartsWith("== ManageOverlayPermissionActivity", phone.Run("tap Mulai"));
            // No window is added until the permission is granted.
            Assert.Empty(phone.Thread().Windows.Views);
            phone.Run("tap Allow display over other apps");
            var screen = phone.Run("back");

            Assert.StartsWith("== home screen ==", screen);
            Assert.Contains("== window ==\nTextView textsurat: (Al-Fatihah: 1)\n", screen);
            Assert.Contains("Notification 99: Qur'an Guard: Layanan Sedang Berjalan", screen);
            Assert.Equal("ya", phone.Prefs().GetString("tampil", null));
            Assert.Equal("tidak", phone.Prefs().GetString("pertama", null));
            // Starting the reminder also sets the four daily alarms.
            Assert.Equal(4, phone.Thread().Alarms.Set.Count);
        }

        [Fact]
        public void StartShowsTheChosenVerse()
        {
            var phone = Droid.Start();
            phone.Run("pick spinnerSurat Al-Baqarah");
            phone.Run("pick spinnerAyat 2");

            var screen = phone.Remind();

            Assert.Contains("TextView textsurat: (Al-Baqarah: 2)\n", screen);
            Assert.Contains("TextView textarab: ذَٰلِكَ الْكِتَابُ", screen);
            // 9 is the index stored for the chosen verse, Al-Baqarah 2.
            Assert.Equal(9, phone.Prefs().GetInt("id", 0));
        }

        [Fact]
        public void StopKeepsTheCardAwayAtUnlock()
        {
            var phone = Droid.Start();
            phone.Remind();
            // The card is closed and the app reopened, so Berhenti is tapped from the home tab.
            phone.Run("tap btnexit");
            phone.Run("tap Qur'an Guard");

            var screen = phone.Run("tap Berhenti");

            Assert.Contains("Button mulai: Mulai\n", screen);
            Assert.Contains("Toast: Layanan Dihentikan\n", screen);
            Assert.Equal("tidak", phone.Prefs().GetString("tampil", null));
            // With "tampil" now "tidak", an unlock adds no window.
            Assert.DoesNotContain("== window ==", phone.Run("broadcast android.intent.action.USER_PRESENT"));
        }

        [Fact]
        public void UnlockShowsTheNextVerseOverOtherApps()
        {
            var phone = Droid.Start();
            phone.Remind();
            phone.Run("tap btnexit");

            var screen = phone.Run("broadcast android.intent.action.USER_PRESENT");

            // Closing after verse 1 counted it as read, so the unlock shows verse 2 with Target:
            // 6, in a single window.
            Assert.Contains("== window ==\nTextView textsurat: (Al-Fatihah: 2)\nTextView juz: Juz 1\nTextView txt_target: Target: 6\n", screen);
            Assert.Single(phone.Thread().Windows.Views);
        }

        [Fact]
        public void StepsThroughVersesAndFinishingCountsTheVerseRead()
        {
            var phone = Droid.Start();
            phone.Remind();

            Assert.Contains("TextView textsurat: (Al-Fatihah: 2)\nTextView juz: Juz 1\nTextView txt_target: Target: 6\n", phone.Run("tap btnNext"));
            phone.Run("tap btnNext");
            // Moving to verse 3 and back to 2 shows Target: 6 again, so paging does not count a
            // verse as read.
            Assert.Contains("TextView textsurat: (Al-Fatihah: 2)\nTextView juz: Juz 1\nTextView txt_target: Target: 6\n", phone.Run("tap btnPrev"));
            var screen = phone.Run("tap btnexit");

            Assert.DoesNotContain("== window ==", screen);
            Assert.DoesNotContain("Notification 105", screen);
            // Only the exit counts. It stores 3, the verse after the one left open, and lowers the
            // target to 5.
            Assert.Equal(3, phone.Prefs().GetInt("id", 0));
            Assert.Equal(5, phone.Prefs().GetInt("target", 0));
        }

        [Fact]
        public void NextFromTheLastVerseGoesOnFromAlFatihah()
        {
            var phone = Droid.Start();
            phone.Run("pick spinnerSurat An-Naas");
            phone.Run("pick spinnerAyat 6");
            Assert.Contains("TextView textsurat: (An-Naas: 6)\nTextView juz: Juz 30\n", phone.Remind());

            Assert.Contains("TextView textsurat: (Al-Fatihah: 1)\n", phone.Run("tap btnNext"));
            // The recitation URL ends in the verse index, 1 and then 2, so the wrap also resets
            // the index used for audio.
            Assert.Contains("ayah/ar.alafasy/1/high\n", phone.Run("tap textarab"));
            Assert.Contains("TextView textsurat: (Al-Fatihah: 2)\n", phone.Run("tap btnNext"));
            Assert.Contains("ayah/ar.alafasy/2/high\n", phone.Run("tap textarab"));
            phone.Run("tap btnexit");
            Assert.Equal(3, phone.Prefs().GetInt("id", 0));

            // 6236 is the index stored for An-Naas 6, the last verse. Exiting from it wraps "id"
            // to 1, so the next unlock starts at Al-Fatihah 1.
            Assert.Contains("TextView textsurat: (An-Naas: 6)\n", phone.Stored("id", 6236).Run("broadcast android.intent.action.USER_PRESENT"));
            phone.Run("tap btnexit");
            Assert.Equal(1, phone.Prefs().GetInt("id", 0));
            Assert.Contains("TextView textsurat: (Al-Fatihah: 1)\n", phone.Run("broadcast android.intent.action.USER_PRESENT"));
        }

        [Fact]
        public void DoubleTapOnTheVersePlaysItsRecitationAndTheNextStopsIt()
        {
            var phone = Droid.Start();
            phone.Remind();

            var screen = phone.Run("tap textarab");

            Assert.Contains("Playing: http://cdn.alquran.cloud/media/audio/ayah/ar.alafasy/1/high\n", screen);
            // The second tap stops playback, so no new Playing line appears.
            Assert.DoesNotContain("Playing:", phone.Run("tap textarab"));
        }

        [Fact]
        public void CardClosesByItselfAfterFiveSecondsWhenSkipIsOn()
        {
            var phone = Droid.Start().Stored("skip", "ya");
            Assert.Contains("TextView txt_skip", phone.Remind());

            // Waiting six seconds passes the five-second auto close. Pump then lets the phone
            // process it before the windows are checked.
            System.Threading.Thread.Sleep(6000);
            phone.Pump();

            Assert.Empty(phone.Thread().Windows.Views);
        }

        [Fact]
        public void TouchingTheTranslationKeepsTheCardOpen()
        {
            var phone = Droid.Start().Stored("skip", "ya");
            phone.Remind();

            // Touching the translation removes the txt_skip hint, and after the same wait the card
            // is still there.
            Assert.DoesNotContain("txt_skip", phone.Run("tap textterjemahan"));
            System.Threading.Thread.Sleep(6000);
            phone.Pump();

            Assert.Single(phone.Thread().Windows.Views);
        }

        [Fact]
        public void TenthCloseNudgesTowardsTheSettingsTab()
        {
            var phone = Droid.Start();
            phone.Remind();
            // Nine passes of close and unlock post no notification 104. The tenth close posts it
            // and leaves jml_klik at 10.
            for (int i = 1; i < 10; i++)
            {
                Assert.DoesNotContain("Notification 104", phone.Run("tap btnClose"));
                phone.Run("broadcast android.intent.action.USER_PRESENT");
            }

            Assert.Contains("Notification 104: Qur'an Guard: Melewatkan ayat 10x", phone.Run("tap btnClose"));
            Assert.Equal(10, phone.Prefs().GetInt("jml_klik", 0));
            var screen = phone.Run("tap Melewatkan ayat");

            Assert.StartsWith("== UtamaActivity \"Pengaturan\" ==", screen);
            Assert.Contains("[tabs] Beranda | *Pengaturan* | Bantuan | Tentang\n", screen);
        }

        [Fact]
        public void FinishingTheTargetOffersThreeMoreVerses()
        {
            var phone = Droid.Start().Stored("target", 1);
            var card = phone.Remind();
            Assert.Contains("TextView txt_target: Target: 1\n", card);
            // With one verse left, the card has no next button.
            Assert.DoesNotContain("btnNext", card);

            Assert.Contains("Notification 105: Qur'an Guard: Target ayat hari ini sudah tercapai [3 AYAT LAGI] [OKE]", phone.Run("tap btnexit"));
            // Exiting uses up the last verse. Target 0 then keeps the card away at unlock until "3
            // AYAT LAGI" sets it to 3 and dismisses notification 105.
            Assert.Equal(0, phone.Prefs().GetInt("target", -1));
            Assert.DoesNotContain("== window ==", phone.Run("broadcast android.intent.action.USER_PRESENT"));
            var screen = phone.Run("tap 3 AYAT LAGI");

            Assert.DoesNotContain("Notification 105", screen);
            Assert.Equal(3, phone.Prefs().GetInt("target", 0));
            Assert.Contains("TextView txt_target: Target: 3\n", phone.Run("broadcast android.intent.action.USER_PRESENT"));
        }

        [Fact]
        public void DateChangeResetsTheTargetAndTheSkipCount()
        {
            var phone = Droid.Start().Stored("target_setting", 5).Stored("target", 0).Stored("jml_klik", 4);

            // DATE_CHANGED copies target_setting (5) into target and zeroes jml_klik.
            phone.Run("broadcast android.intent.action.DATE_CHANGED");

            Assert.Equal(5, phone.Prefs().GetInt("target", 0));
            Assert.Equal(0, phone.Prefs().GetInt("jml_klik", -1));
        }

        [Fact]
        public void NextHidesOnTheLastVerseOfTheTargetAndPrevBringsItBack()
        {
            var phone = Droid.Start().Stored("target", 2);
            phone.Remind();

            // With a target of 2, moving to the second verse hides next, and going back shows it
            // again.
            Assert.DoesNotContain("btnNext", phone.Run("tap btnNext"));
            var screen = phone.Run("tap btnPrev");

            Assert.Contains("TextView txt_target: Target: 2\n", screen);
            Assert.Contains("ImageView btnNext\n", screen);
        }

        /// <summary>At unlock the card shows only while the reminder is on, the target not used up and the mode allows the hour.</summary>
        [Theory]
        [InlineData("selalu", 10, 0, 0, 0, true)]
        [InlineData("selalu", 10, 0, 0, 0, false, 0)]
        [InlineData("tertentu", 10, 9, 11, 0, true)]
        [InlineData("tertentu", 10, 11, 12, 30, false)]
        [InlineData("sibuk", 10, 0, 0, 0, false)]
        [InlineData("sibuk", 12, 0, 0, 0, true)]
        public void UnlockShowsTheCardOnlyWhenTheModeAllowsTheTime(string mode, int hour, int from, int to, int toMinute, bool shown, int target = 7)
        {
            // Rows: "selalu" shows at any hour unless the target is 0. "tertentu" shows at 10:00
            // inside 09:00–11:00 but not before an 11:00–12:30 window. "sibuk" hides the card at
            // 10 and shows it at 12. The default target of 7 keeps the target rule out of the way.
            var phone = Droid.Start(hour).Stored("tampil", "ya").Stored("tampilmode", mode).Stored("target", target)
                .Stored("jammulai", from).Stored("menitmulai", 0).Stored("jamselesai", to).Stored("menitselesai", toMinute);
            // Granting the overlay up front keeps the permission screen from deciding the result.
            phone.Thread().OverlayAllowed = true;

            phone.Run("broadcast android.intent.action.USER_PRESENT");

            Assert.Equal(shown, phone.Thread().Windows.Views.Any());
        }
    }
}
