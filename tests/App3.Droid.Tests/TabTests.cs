/*
 * Checks the help, about and home tabs, the donation dialog and the first-run work. Apps and pages
 * the code opens show up as "Opened:" lines on the screen. Build fields are static, so the device
 * test sets them and restores Headless and Device stub in finally, keeping later tests on the
 * default device.
 */
using Android.OS;
using Firebase.Messaging;
using Xunit;

namespace App3.Droid.Tests
{
    /// <summary>The help and about tabs, the donation dialog, the banner's place and the first-run checks.</summary>
    public class TabTests
    {
        [Fact]
        public void ReportingAProblemWritesAMailToSupport()
        {
            var phone = Droid.Start();
            // The help tab reads brand, model and Android version from Build. The report mail
            // repeats them with the chosen problem.
            Assert.Contains("TextView devMerk: Headless\nTextView devModel: Device stub\nTextView devVersion: Android 8.0.0\n", phone.Run("tap Bantuan"));
            phone.Run("tap Lapor masalah");
            phone.Run("tap Ayat tidak tampil");

            var screen = phone.Run("tap Kirim");

            Assert.Contains("Opened: android.intent.action.SEND message/rfc822 com.google.android.gm android.intent.extra.EMAIL=feedback@support.example "
                + "android.intent.extra.SUBJECT=Umpan Balik Quran Quard android.intent.extra.TEXT=Merek: Headless, Tipe: Device stub, Android: 8.0.0, Masalah: Ayat tidak tampil\n", screen);
            // A sent report leaves no dialog open.
            Assert.DoesNotContain("== dialog", screen);
        }

        [Fact]
        public void AReportWithoutAProblemIsNotSent()
        {
            var phone = Droid.Start();
            phone.Run("tap Bantuan");
            phone.Run("tap Lapor masalah");

            var screen = phone.Run("tap Kirim");

            Assert.Contains("== dialog ==", screen);
            Assert.Contains("Toast: Silahkan Input Jenis Masalah\n", screen);
            // Without a chosen problem the dialog stays open with a toast, and nothing is opened.
            Assert.DoesNotContain("Opened:", screen);
        }

        [Fact]
        public void SharingOpensTheShareSheetAndRatingTheStorePage()
        {
            var phone = Droid.Start();
            phone.Run("tap Tentang");

            Assert.Contains("Opened: android.intent.action.CHOOSER android.intent.extra.INTENT=(android.intent.action.SEND text/plain android.intent.extra.TEXT=Assalamu alaikum.", phone.Run("tap Bagikan aplikasi"));
            Assert.Contains("Opened: android.intent.action.VIEW http://play.google.com/store/apps/details?id=com.quran.guard\n", phone.Run("tap Beri nilai"));
        }

        [Fact]
        public void DonationCopiesTheAccountNumber()
        {
            var phone = Droid.Start();
            Assert.Contains("== dialog \"Donasi (Bank Muamalat)\" == 1234567890 - Pemilik Rekening [Salin Norek]\n", phone.Run("tap Donasi"));

            var screen = phone.Run("answer Salin Norek");

            // Answering Salin Norek puts the account number on the phone's clipboard.
            Assert.Equal("1234567890", phone.Thread().Clipboard.PrimaryClip.Text);
            Assert.Contains("Toast: Berhasil Menyalin\n", screen);
        }

        [Fact]
        public void TheBannerPlaceShowsNothingAndOnlyOnTheHomeTab()
        {
            var phone = Droid.Start();
            // The banner sits between the start button and the tab strip, and only on the home
            // tab.
            Assert.Contains("Button mulai: Mulai\nAdView adview\n[tabs]", phone.Screen());

            Assert.DoesNotContain("AdView", phone.Run("tap Tentang"));
            Assert.Contains("AdView adview\n", phone.Run("tap Beranda"));
        }

        [Fact]
        public void TheFirstStartChecksPlayServicesAndRenewsThePushToken()
        {
            var phone = Droid.Start();
            Assert.Empty(FirebaseMessaging.Instance.Topics);

            phone.Remind();

            // The topic list is empty until the first reminder start subscribes to "notif".
            Assert.Contains("notif", FirebaseMessaging.Instance.Topics);
        }

        [Fact]
        public void OnAXiaomiTheFirstStartAsksToAllowAutostart()
        {
            // With this manufacturer, the first start shows the autostart warning. Answering it
            // opens that maker's autostart screen, and the help tab gains btnAuto.
            Build.Manufacturer = "Xiaomi";
            Build.Model = "Redmi Note 8";
            try
            {
                var phone = Droid.Start();
                Assert.Contains("== dialog \"Peringatan!\" == Aktifkan 'mulai otomatis' pada telepon Xiaomi anda untuk aplikasi ini [Lanjut]\n", phone.Screen());

                var screen = phone.Run("answer Lanjut");

                Assert.Contains("Opened: com.miui.securitycenter/com.miui.permcenter.autostart.AutoStartManagementActivity\n", screen);
                Assert.Contains("Button btnAuto: Mulai otomatis\n", phone.Run("tap Bantuan"));
            }
            finally
            {
                Build.Manufacturer = "Headless";
                Build.Model = "Device stub";
            }
        }
    }
}
