/*
 * Turns each incoming Firebase message into a device notification. OnMessageReceived passes the
 * message's data map to sendNotification, which pulls the "pesan" value and hands it to
 * SendNotification. That method creates the channel on Android O and later, then posts a
 * notification showing that text that opens UtamaActivity when tapped.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Firebase.Messaging;

using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Media;
using Android.Graphics;

namespace App3.Notif
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "MyFirebaseMsgService";
        const string NOTIFICATION_CHANNEL_ID = "com.quran.guard.online";

        //menerima pesan notifikasi
        public override void OnMessageReceived(RemoteMessage message)
        {
            // Only the data map is read, so any notification payload in the message is not used
            // here.
            sendNotification(message.Data);
        }
        // When the map has no "pesan" key, TryGetValue leaves pesan null and that null is still
        // passed on as the body text.
        void sendNotification(IDictionary<string, string> data)
        {
            // mengambil key "pesan" dari firebase
            data.TryGetValue("pesan", out string pesan);

            //notifikasi dikirim
            SendNotification(pesan);
        }
        void SendNotification(string pesan)
        {
            var intent = new Intent(this, typeof(UtamaActivity));
            // ClearTop closes any activities sitting above an existing UtamaActivity in the task,
            // so the tap does not stack them.
            intent.AddFlags(ActivityFlags.ClearTop);
            NotificationManager notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);

            //membuat notifikasi channel
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "Notif Online", NotificationImportance.Default)
                {
                    Description = "Menampilkan Notifikasi Online"
                };
                notificationChannel.EnableLights(true);
                notificationChannel.LightColor = Color.Green;
                // Values alternate off and on in milliseconds: wait 0, vibrate 1000, pause 500,
                // vibrate 1000.
                notificationChannel.SetVibrationPattern(new long[] { 0, 1000, 500, 1000 });
                // This is set before CreateNotificationChannel runs, so the channel is registered
                // with High rather than the Default given in the constructor.
                notificationChannel.Importance = NotificationImportance.High;
                notificationManager.CreateNotificationChannel(notificationChannel);
            }
        
            //suara notifikasi
            var defaultSoundUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
            //notifikasi ditampilkan dan dapat ditekan
            var pendingIntent = PendingIntent.GetActivity(this, new Random().Next(), intent, PendingIntentFlags.OneShot);

            //custom notifikasi
            var notificationBuilder = new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
                .SetAutoCancel(true)
                .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                .SetSmallIcon(Resource.Drawable.ic_stat_app)
                .SetContentTitle("Qur'an Guard")
                .SetContentText(pesan)
                    .SetStyle(new NotificationCompat.BigTextStyle().BigText(pesan))
                .SetColor(0x008641)
                .SetSound(defaultSoundUri)                    
                .SetPriority((int)NotificationPriority.High) //priority tinggi untuk channel version lama
                .SetLights(Color.Green, 1000, 1000)
                .SetContentIntent(pendingIntent);

            // The fixed id 103 makes each new message replace the previous notification instead of
            // adding another.
            notificationManager.Notify(103, notificationBuilder.Build());
        }
    }
}
