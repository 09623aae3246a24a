/*
 * Two receivers for the daily verse target. ReceiverNotifTarget answers the
 * "com.quran.guard.notif_target" broadcast by posting notification 105, which says today's target
 * is reached and carries two action buttons. Both buttons send explicit broadcasts to
 * ReceiverUpdateTarget. The "3 AYAT LAGI" button sets the "target" preference to 3, and either
 * button then removes notification 105. ReceiverDateChange later restores the target from
 * "target_setting".
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using System;

namespace App3.Receivers
{
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new string[] { "com.quran.guard.notif_target" })]
    public class ReceiverNotifTarget : BroadcastReceiver
    {
        // Same channel id as ReceiverAmalan, so both receivers share one channel with the same
        // settings.
        const string NOTIFICATION_CHANNEL_ID = "com.quran.guard.amalan";

        public override void OnReceive(Context context, Intent intent)
        {
            Intent targetIntent = new Intent(context, typeof(ReceiverUpdateTarget));
            // Both PendingIntents use request code 0 and the same receiver class. The different
            // actions "3" and "Oke" are what make them distinct, so one does not cancel or replace
            // the other.
            targetIntent.SetAction("3");
            // CancelCurrent discards any earlier PendingIntent with the same action, so buttons
            // from an older notification stop working once a new one is posted.
            PendingIntent piTarget = PendingIntent.GetBroadcast(context, 0, targetIntent, PendingIntentFlags.CancelCurrent);

            Intent okIntent = new Intent(context, typeof(ReceiverUpdateTarget));
            okIntent.SetAction("Oke");
            PendingIntent piOk = PendingIntent.GetBroadcast(context, 0, okIntent, PendingIntentFlags.CancelCurrent);

            // create the notification channel (required for Android 8.0 and higher)
            NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID,
                    "Amalan Harian", NotificationImportance.Default)
                {
                    Description = "Menampilkan Notifikasi Amalan Harian"
                };
                notificationChannel.EnableLights(true);
                notificationChannel.LightColor = (int)Color.Green;
                notificationChannel.SetVibrationPattern(new long[] { 0, 1000, 500, 1000 });
                notificationChannel.Importance = NotificationImportance.High;
                notificationManager.CreateNotificationChannel(notificationChannel);

                notificationManager.CreateNotificationChannel(notificationChannel);
            }

            var uri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            NotificationCompat.Builder notification = new NotificationCompat.Builder(context, NOTIFICATION_CHANNEL_ID)
                .SetAutoCancel(true)
                .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                .SetSmallIcon(Resource.Drawable.icon)
                .SetContentTitle("Qur'an Guard")
                .SetContentText("Target ayat hari ini sudah tercapai")
                .SetColor(34369)
                .SetSound(uri)
                .SetPriority((int)NotificationPriority.High)
                .SetLights((int)Color.Green, 1000, 1000)
                .AddAction(0, "3 AYAT LAGI", piTarget)
                .AddAction(0, "OKE", piOk);

            // The fixed id 105 lets ReceiverUpdateTarget cancel this notification, and a repeat
            // broadcast replaces it instead of stacking.
            notificationManager.Notify(105, notification.Build());
        }
    }

    /// <summary>
    /// Not exported through any filter; it is reached only through the explicit PendingIntents
    /// built above.
    /// </summary>
    [BroadcastReceiver(Enabled = true)]
    public class ReceiverUpdateTarget : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == "3")
            {
                ISharedPreferences pref = global::Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                ISharedPreferencesEditor edit = pref.Edit();

                // The target is set to 3 outright and not increased by 3, whatever the earlier
                // value was.
                edit.PutInt("target", 3);
                edit.Apply();
            }


            // Notification untuk pengingat target
            NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            // Runs for both actions, because SetAutoCancel only clears the notification when its
            // body is tapped, not when an action button is pressed.
            notificationManager.Cancel(105);
        }
    }
}
