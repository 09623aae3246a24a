/*
 * Tests the settings tab. Each test opens Pengaturan, sets controls with tap, pick, type and
 * answer, taps Simpan and reads preferences back. Time pickers open from the mulai and selesai
 * buttons and close with answer OK. The reset test clears the static Firebase topics after Pump,
 * so a renewed "notif" subscription can be seen.
 */
using Firebase.Iid;
using Firebase.Messaging;
using Xunit;

namespace App3.Droid.Tests
{
    /// <summary>The settings tab: the reminder's settings, the reciter preview, and re-arming the notifications.</summary>
    public class SettingsTests
    {
        [Fact]
        public void SaveStoresTheReminderSettings()
        {
            var phone = Droid.Start();
            phone.Run("tap Pengaturan");
            phone.Run("pick spipemb Husary");
            phone.Run("tap btnplus");
            phone.Run("type txttarget 5");
            phone.Run("tap radioTertentu");
            phone.Run("tap mulai");
            phone.Run("pick TimePicker 07:00");
            phone.Run("answer OK");
            phone.Run("tap selesai");
            phone.Run("pick TimePicker 09:30");
            phone.Run("answer OK");
            phone.Run("tap Tampilkan terjemahan");

            Assert.Contains("Snackbar: Berhasil Tersimpan [Oke]\n", phone.Run("tap Simpan"));
            var prefs = phone.Prefs();
            // Typing 5 sets both target_setting and target. Husary is saved as "ar.husary", and
            // ukuran is 29 after one btnplus press.
            Assert.Equal(("ar.husary", 29, 5, 5, "tertentu"), (prefs.GetString("pembaca", null), prefs.GetInt("ukuran", 0),
                prefs.GetInt("target_setting", 0), prefs.GetInt("target", 0), prefs.GetString("tampilmode", null)));
            Assert.Equal((7, 0, 9, 30), (prefs.GetInt("jammulai", -1), prefs.GetInt("menitmulai", -1), prefs.GetInt("jamselesai", -1), prefs.GetInt("menitselesai", -1)));
            // Tapping Tampilkan terjemahan turns translation to "tidak". Skip stays "tidak"
            // because it was never ticked.
            Assert.Equal(("tidak", "tidak"), (prefs.GetString("terjemahan", null), prefs.GetString("skip", null)));
        }

        [Fact]
        public void AutoSkipTickedIsSavedAfterATimedModeDetour()
        {
            var phone = Droid.Start();
            phone.Run("tap Pengaturan");
            // Ticking auto-skip, then switching to the timed mode and back, must keep the tick
            // both in "skip" and in the checkbox after the tab is reopened.
            phone.Run("tap Lewati otomatis");
            phone.Run("tap Waktu tertentu");
            phone.Run("tap Selalu");
            phone.Run("tap Simpan");

            Assert.Equal("ya", phone.Prefs().GetString("skip", null));
            phone.Run("tap Beranda");
            Assert.Contains("CheckBox skip \"Lewati otomatis\": on\n", phone.Run("tap Pengaturan"));
        }

        [Fact]
        public void AStartAfterTheEndIsRefused()
        {
            var phone = Droid.Start();
            phone.Run("tap Pengaturan");
            phone.Run("tap radioTertentu");
            phone.Run("tap mulai");
            phone.Run("pick TimePicker 22:00");
            phone.Run("answer OK");
            phone.Run("tap selesai");
            phone.Run("pick TimePicker 06:00");
            phone.Run("answer OK");

            // A 22:00 start after a 06:00 end is refused, and nothing is saved, so tampilmode
            // stays null.
            Assert.Contains("Snackbar: Waktu Tidak Valid [OK]\n", phone.Run("tap Simpan"));
            Assert.Null(phone.Prefs().GetString("tampilmode", null));
        }

        [Fact]
        public void ATargetUnderThreeBecomesThree()
        {
            var phone = Droid.Start();
            phone.Run("tap Pengaturan");

            var screen = phone.Run("type txttarget 2");

            // A typed 2 is raised to 3 in the field at once, with a toast, and 3 is what Simpan
            // stores.
            Assert.Contains("EditText txttarget: 3\n", screen);
            Assert.Contains("Toast: Minimum 3 ayat perhari\n", screen);
            phone.Run("tap Simpan");
            Assert.Equal(3, phone.Prefs().GetInt("target_setting", 0));
        }

        [Fact]
        public void DoubleTapOnTheFontSamplePlaysTheChosenReciter()
        {
            var phone = Droid.Start();
            phone.Run("tap Pengaturan");
            phone.Run("pick spipemb Husary");

            var screen = phone.Run("tap txtukuran");

            // The preview URL carries the chosen reciter's key, ar.husary.
            Assert.Contains("Playing: http://cdn.alquran.cloud/media/audio/ayah/ar.husary/262/high\n", screen);
        }

        [Fact]
        public void ResetNotificationsRearmsTheAlarmsAndRenewsThePushToken()
        {
            var phone = Droid.Start();
            var token = FirebaseInstanceId.Instance.Token;
            phone.Run("tap Pengaturan");
            phone.Pump();
            FirebaseMessaging.Instance.Topics.Clear();
            phone.Run("tap Reset notifikasi");

            var screen = phone.Run("answer Ya");

            Assert.Contains("Toast: Berhasil\n", screen);
            Assert.Equal(4, phone.Thread().Alarms.Set.Count);
            // Answering Ya sets the four alarms again, replaces the push token and subscribes to
            // "notif" again.
            Assert.NotEqual(token, FirebaseInstanceId.Instance.Token);
            Assert.Contains("notif", FirebaseMessaging.Instance.Topics);
        }
    }
}
