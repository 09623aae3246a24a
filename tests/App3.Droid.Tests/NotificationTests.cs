/*
 * Checks the app's daily reminders by starting it, optionally at a given hour, then sending
 * broadcasts, running "alarm" and tapping posted notifications. A boot broadcast sets the alarms,
 * and "alarm" posts whichever notifications the hour allows. Stored seeds a preference and Prefs
 * reads preferences back. The push tests compare the static Firebase instances before and after a
 * broadcast.
 */
using System;
using System.Linq;
using Firebase.Iid;
using Firebase.Messaging;
using Xunit;

namespace App3.Droid.Tests
{
    /// <summary>The daily dzikir and hadith alarms, what their notifications open, boot and update, and push messages.</summary>
    public class NotificationTests
    {
        [Fact]
        public void BootSetsTheFourDailyAlarms()
        {
            var phone = Droid.Start();

            phone.Run("broadcast android.intent.action.BOOT_COMPLETED");

            var alarms = phone.Thread().Alarms.Set;
            // Start times are turned from Unix milliseconds into local clock times, so this order
            // is the order the alarms were set, not the time of day.
            Assert.Equal(new[] { "05:30", "16:00", "06:00", "21:00" }, alarms.Select(a => DateTimeOffset.FromUnixTimeMilliseconds(a.At).ToLocalTime().ToString("HH:mm")));
            // 86,400,000 ms is 24 hours, so each alarm repeats daily.
            Assert.All(alarms, a => Assert.Equal(86400000L, a.Interval));
        }

        [Fact]
        public void MorningAlarmsPostTheDzikirAndTheHadithOfTheDay()
        {
            // Hour 9 gets the morning dzikir; hour 22 below gets the evening one.
            var phone = Droid.Start(9);
            phone.Remind();

            var screen = phone.Run("alarm");

            Assert.Contains("Notification 101: Qur'an Guard: Hadist Harian (HR: Bukhari - 1)\nNotification 102: Qur'an Guard: Dzikir Pagi\n", screen);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(4)]
        public void TheHadithNotificationOpensTheHadithOfTheDay(int stored)
        {
            // three hadith are stored, so the fourth starts again at the first
            var phone = Droid.Start(9).Stored("hadist", stored);
            phone.Run("broadcast android.intent.action.BOOT_COMPLETED");
            phone.Run("alarm");

            var screen = phone.Run("tap Hadist Harian");

            Assert.StartsWith("== AmalanHarianActivity \"Hadist Harian\" ==\nMenu: Up\nTextView text_hadistcommbtn: HR: Bukhari - 1\nTextView text_hadistcomkitab: Kitab: Permulaan Wahyu\nButton btn_derajat: Shahih\n", screen);
            // Seeding 1 shows the first hadith directly, and seeding 4 wraps to it. Both leave 2
            // in "hadist", the next hadith to show.
            Assert.Equal(2, phone.Prefs().GetInt("hadist", 0));
            Assert.Contains("== dialog \"HR: Bukhari - 1\" == Shahih menurut Al-Bukhari dan Muslim [Tutup]", phone.Run("tap btn_derajat"));
            phone.Run("answer Tutup");
            screen = phone.Run("tap Sembunyikan teks arab");
            Assert.Contains("TextView text_tulisan_sembunyi: Tampilkan teks arab\n", screen);
            Assert.DoesNotContain("text_ayatkursi:", screen);
        }

        [Fact]
        public void TheDzikirNotificationOpensTheMorningDzikir()
        {
            var phone = Droid.Start(9);
            phone.Run("broadcast android.intent.action.BOOT_COMPLETED");
            phone.Run("alarm");

            var screen = phone.Run("tap Dzikir Pagi");

            Assert.StartsWith("== AmalanHarianActivity \"Dzikir Pagi Petang\" ==", screen);
            Assert.Contains("TextView text_ayatkursi_text: Ayat Kursi, bacaan: teks dzikir belum tersedia\n", screen);
            Assert.Contains("Button btn_ayat_beredar: Ayat matahari beredar\n", screen);
            Assert.Contains("CardView card_arah\n", screen);
            // Only the morning card is shown. The night test checks the reverse.
            Assert.DoesNotContain("card_petang", screen);
        }

        [Fact]
        public void AtNightTheEveningDzikirIsPostedAndOpened()
        {
            var phone = Droid.Start(22);
            phone.Run("broadcast android.intent.action.BOOT_COMPLETED");

            Assert.Contains("Notification 101: Qur'an Guard: Hadist Harian (HR: Bukhari - 1)\nNotification 102: Qur'an Guard: Dzikir Petang\n", phone.Run("alarm"));
            var screen = phone.Run("tap Dzikir Petang");

            Assert.Contains("TextView text_ayatduaarah: Ayat dua arah matahari: teks dzikir belum tersedia\nCardView card_petang\n", screen);
            Assert.DoesNotContain("card_arah", screen);
            Assert.DoesNotContain("text_ayatkursi_text", screen);
        }

        [Theory]
        [InlineData(14, "")]
        [InlineData(18, "Notification 102: Qur'an Guard: Dzikir Petang\n")]
        public void NoReminderBetweenNoonAndFourAndNoHadithInTheEvening(int hour, string posted)
        {
            var phone = Droid.Start(hour);
            phone.Run("broadcast android.intent.action.BOOT_COMPLETED");

            phone.Run("alarm");

            // Only lines that start with "Notification" are kept and rejoined with newlines, so
            // Equal compares exactly. At 14 nothing is posted, and at 18 only the evening dzikir,
            // with no hadith.
            Assert.Equal(posted, string.Concat(phone.Screen().Split('\n').Where(l => l.StartsWith("Notification")).Select(l => l + "\n")));
        }

        [Fact]
        public void AnUpdateRenewsThePushToken()
        {
            var phone = Droid.Start();
            var token = FirebaseInstanceId.Instance.Token;
            // Pump lets the startup work finish before the topics are cleared, so a "notif" topic
            // found afterwards can only come from the update broadcast.
            phone.Pump();
            FirebaseMessaging.Instance.Topics.Clear();

            phone.Run("broadcast android.intent.action.MY_PACKAGE_REPLACED");

            Assert.NotEqual(token, FirebaseInstanceId.Instance.Token);
            Assert.Contains("notif", FirebaseMessaging.Instance.Topics);
        }

        [Fact]
        public void APushMessageIsPostedAndOpensTheApp()
        {
            var phone = Droid.Start();
            phone.Remind();

            // The pesan extra becomes the text of notification 103, and tapping it must open the
            // main activity.
            var screen = phone.Run("broadcast com.google.android.c2dm.intent.RECEIVE pesan=Ayo baca Al-Kahfi hari ini");

            Assert.Contains("Notification 103: Qur'an Guard: Ayo baca Al-Kahfi hari ini\n", screen);
            Assert.StartsWith("== UtamaActivity \"Qur'an Guard\" ==", phone.Run("tap Ayo baca"));
        }
    }
}
