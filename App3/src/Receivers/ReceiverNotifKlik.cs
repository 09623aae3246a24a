/*
 * Posts a tappable notification that opens UtamaActivity with a "jenis" extra of "notif" whenever
 * this receiver gets its broadcast. On Android 8.0 and later it first registers the channel the
 * notification uses. It then builds the notification with sound, lights and an expanded big-text
 * body, and posts it under a fixed ID.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Media;
using Android.Support.V4.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace App3.Receivers
{
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new[] { "com.quran.guard.notif_klik" })]


 
    public class ReceiverNotifKlik : BroadcastReceiver
    {
        const string NOTIFICATION_CHANNEL_ID = "com.quran.guard.amalan";
        
        public override void OnReceive(Context context, Intent intent)
        {
            Intent launchIntents = new Intent(context, typeof(UtamaActivity));
            launchIntents.PutExtra("jenis", "notif");
            // ClearTop means that if UtamaActivity is already in the task, the activities above it
            // are removed and that instance gets the intent.
            launchIntents.AddFlags(ActivityFlags.ClearTop);
            NotificationManager manager = (NotificationManager)context.GetSystemService(Context.NotificationService);

            // Channels exist only from API 26. There the channel's settings govern sound, lights
            // and vibration, while older versions use the builder's own settings below.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
              

                NotificationChannel androidChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID,
                                                                              "Amalan Harian",
                                                                              NotificationImportance.Default);
                // Configure the notification channel.
                androidChannel.Description = "Menampilkan Notifikasi Amalan Harian";
                androidChannel.EnableLights(true);
                androidChannel.LightColor = (int)Color.Green;
                // The pattern is in milliseconds: wait 0, vibrate 1000, pause 500, vibrate 1000.
                androidChannel.SetVibrationPattern(new long[] { 0, 1000, 500, 1000 });
                // Importance is raised before registration, so the channel is created with High
                // rather than the Default passed to the constructor.
                androidChannel.Importance = NotificationImportance.High;
                manager.CreateNotificationChannel(androidChannel);
               
                manager.CreateNotificationChannel(androidChannel);
            }
            String ayat = "Melewatkan ayat 10x, Silahkan pilih mode tampil ayat agar membuat lebih nyaman menggunakan aplikasi ini";
            Android.Net.Uri ringtone = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
            // A new random request code each time keeps this PendingIntent from matching an
            // earlier one, and OneShot lets it fire only once.
            var pendingIntent = PendingIntent.GetActivity(context, new Random().Next(), launchIntents, PendingIntentFlags.OneShot);
            var builder = new NotificationCompat.Builder(context, NOTIFICATION_CHANNEL_ID)
                     .SetAutoCancel(true)
                     .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                     .SetSmallIcon(Resource.Drawable.ic_notif)
                     .SetContentTitle("Qur'an Guard")
                     .SetContentText(ayat)
                     .SetColor(34369)
                     .SetSound(ringtone)
                    .SetPriority((int)NotificationPriority.High)
                     .SetLights((int)Color.Green, 1000, 1000)
                     
                     .SetContentIntent(pendingIntent);


            NotificationCompat.BigTextStyle bigTextStyle = new NotificationCompat.BigTextStyle();
            bigTextStyle.BigText(ayat);
            bigTextStyle.SetSummaryText("klik disini");
            builder.SetStyle(bigTextStyle);
            // With the fixed ID 104, a later post replaces a notification still shown instead of
            // adding a second one.
            manager.Notify(104, builder.Build());
        }

       

    }
}
