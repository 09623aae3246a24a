/*
 * Alarm receiver that posts daily reminder notifications. ReceiverBoot schedules it with a "jenis"
 * extra of "hadist" or "dzikir", plus "tipe" "pagi" or "petang" for dzikir. OnReceive checks the
 * time of day, fills teks_notif and notifid according to jenis (loading the current hadith through
 * Data for hadist), ensures the notification channel exists, and posts a notification that opens
 * UtamaActivity with matching extras. The fields are per-instance scratch state shared between
 * OnReceive and Data.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Support.V4.App;
using App3.DB;
using System;
using System.Collections.Generic;

namespace App3.Receivers
{
    /// <summary>
    /// The receiver has no intent filter and is reached through the explicit intents in
    /// ReceiverBoot's alarms.
    /// </summary>
    [BroadcastReceiver(Enabled = true)]
    public class ReceiverAmalan : BroadcastReceiver
    {

        const string NOTIFICATION_CHANNEL_ID = "com.quran.guard.amalan";
        App3.DB.DBHelper2 db;
        Android.Database.Sqlite.SQLiteDatabase sqliteDB;
        string teks_notif;
        int notifid;

        public override void OnReceive(Context context, Intent intent)
        {
            // Notifications are posted only at or before 12:00 or at or after 16:00 local time. A
            // broadcast arriving at 13:30 does nothing.
            TimeSpan now = DateTime.Now.TimeOfDay;
            TimeSpan zuhurtime = TimeSpan.Parse("12:00");
            TimeSpan asartime = TimeSpan.Parse("16:00");
            TimeSpan malamtime = TimeSpan.Parse("21:00");

            if (now <= zuhurtime || now >= asartime)
            {
                string jenis = intent.GetStringExtra("jenis");
                string tipe = intent.GetStringExtra("tipe");

                // Hadist is also skipped from 16:00 to 21:00 inclusive. The 21:00 alarm fires with
                // the current second's milliseconds left on its trigger time, so it arrives just
                // after 21:00:00 and passes the check.
                if (jenis == "hadist" && now >= asartime && now <= malamtime)
                {
                    return;
                }

                ISharedPreferences pref = global::Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                // The stored "hadist" preference is the id of the row to announce, with 1 as the
                // default when it was never set.
                int def_hadist = pref.GetInt("hadist", 1);

                Intent fintent = new Intent(context, typeof(UtamaActivity));
                // ClearTop brings an existing UtamaActivity to the top and drops any activities
                // above it.
                fintent.AddFlags(ActivityFlags.ClearTop);

                // For a jenis other than the two cases, teks_notif stays null and notifid stays 0
                // on this instance.
                switch (jenis)
                {
                    case "hadist":
                        db = new DBHelper2(context);
                        sqliteDB = db.WritableDatabase;

                        // Data appends to the hadiths list. Its size after this call tells whether
                        // the id matched a row.
                        Data(def_hadist);
                        // Past the last row the sequence starts again at 1, as the hadith screen does.
                        if (hadiths.Count == 0 && def_hadist > 1)
                        {
                            Data(1);
                        }
                        fintent.PutExtra("jenis", "hadist");
                        // Each kind uses a fixed id, 101 for hadist and 102 for dzikir, so a new
                        // notification of the same kind replaces the previous one. The morning and
                        // evening dzikir share 102.
                        notifid = 101;
                        break;
                    case "dzikir":
                        if (tipe == "pagi")
                        {
                            teks_notif = "Dzikir Pagi";
                            fintent.PutExtra("jenis", "dzikir");
                            fintent.PutExtra("tipe", "pagi");
                        }
                        else
                        {
                            teks_notif = "Dzikir Petang";
                            fintent.PutExtra("jenis", "dzikir");
                            fintent.PutExtra("tipe", "petang");
                        }
                        notifid = 102;
                        break;
                }
                // create the notification channel (required for Android 8.0 and higher)
                NotificationManager notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
                // The channel id is shared with ReceiverNotifTarget, so both receivers post into
                // the same "Amalan Harian" channel.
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
                    // Importance is raised to High after construction and before registration, so
                    // the channel is registered with High instead of the Default given to the
                    // constructor.
                    notificationChannel.Importance = NotificationImportance.High;
                    notificationManager.CreateNotificationChannel(notificationChannel);

                    notificationManager.CreateNotificationChannel(notificationChannel);
                }
                var uri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);
                // A random request code gives each notification its own PendingIntent. With a
                // fixed code, Android would reuse an earlier one and keep its extras, so a dzikir
                // tap could open the hadist view. OneShot makes it usable once.
                var pIntent = PendingIntent.GetActivity(context, new Random().Next(), fintent, PendingIntentFlags.OneShot);

                // SetPriority, SetSound and SetLights apply on devices below Android 8.0. From 8.0
                // on, the channel settings govern these behaviours.
                NotificationCompat.Builder notification = new NotificationCompat.Builder(context, NOTIFICATION_CHANNEL_ID)
                    .SetAutoCancel(true)
                    .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                    .SetSmallIcon(Resource.Drawable.icon)
                    .SetContentTitle("Qur'an Guard")
                    .SetContentText(teks_notif)
                    .SetColor(34369)
                    .SetSound(uri)
                    .SetPriority((int)NotificationPriority.High)
                    .SetLights((int)Color.Green, 1000, 1000)
                    .SetContentIntent(pIntent);
                notificationManager.Notify(notifid, notification.Build());
            }
        }
        /// <summary>
        /// Loads riwayat and nomor for the given hadith id into hadiths and builds the text from
        /// the last row. For example, riwayat "R" and nomor 12 give "Hadist Harian (HR: R - 12)".
        /// </summary>
        void Data(int id)
        {
            // The id is bound as a query parameter. The query selects by id, so it returns one row
            // or none.
            Android.Database.ICursor cursor = this.sqliteDB.RawQuery("select riwayat, nomor from hadist where id=?", new string[] { id.ToString() });
            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Hadist hadith = new Hadist();
                    hadith.Riwayat = cursor.GetString(cursor.GetColumnIndex("riwayat"));
                    hadith.Nomor = cursor.GetInt(cursor.GetColumnIndex("nomor"));
                    hadiths.Add(hadith);
                } while (cursor.MoveToNext());
                cursor.Close();
            }
            // When no row matched, the loop does not run and teks_notif keeps its earlier value,
            // which is null on a fresh receiver instance.
            foreach (App3.DB.Hadist hadith in hadiths)
            {
                teks_notif = "Hadist Harian (HR: " + hadith.Riwayat + " - " + hadith.Nomor + ")";
            }
        }
        /// <summary>
        /// Created with the receiver instance, so each broadcast starts with an empty list.
        /// </summary>
        private List<Hadist> hadiths = new List<Hadist>();
    }
}
