/*
 * Boot receiver that registers four daily repeating wall-clock alarms targeting ReceiverAmalan:
 * morning dzikir at 05:30, evening dzikir at 16:00, and hadist at 06:00 and 21:00. Each helper
 * builds a Calendar for today at the given time, an explicit intent carrying the "jenis" and
 * "tipe" extras, and a broadcast PendingIntent with its own request code from 0 to 3. The times
 * are chosen to fall inside the windows ReceiverAmalan accepts.
 */
using Android.App;
using Android.Content;
using App3.Receivers;

namespace App3.Receivers
{
    /// <summary>
    /// Exported with the RECEIVE_BOOT_COMPLETED permission, so only senders holding that permission
    /// can deliver these broadcasts.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = true, Permission = "android.permission.RECEIVE_BOOT_COMPLETED")]
    [IntentFilter(new string[] {
        "android.intent.action.BOOT_COMPLETED",
        "android.intent.action.LOCKED_BOOT_COMPLETED",
        "android.intent.action.REBOOT",
        "android.intent.action.QUICKBOOT_POWERON",
        "com.htc.intent.action.QUICKBOOT_POWERON",
        "android.intent.category.DEFAULT"})]
    public class ReceiverBoot : BroadcastReceiver
    {
        // Alarms do not survive a reboot, so all four are registered again each time any of the
        // listed boot broadcasts arrives.
        public override void OnReceive(Context context, Intent intent)
        {
            dzikir_pagi(context);
            dzikir_petang(context);
            hadist_pagi(context);
            hadist_malam(context);
        }

        void dzikir_pagi(Context context)
        {
            // Calendar.Instance holds the current time. Only hour, minute and second are
            // overwritten, so the date is today and the milliseconds keep their current value.
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;

            calendar.Set(Java.Util.CalendarField.HourOfDay, 05);
            calendar.Set(Java.Util.CalendarField.Minute, 30);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            Intent launchIntent = new Intent(context, typeof(ReceiverAmalan));
            launchIntent.PutExtra("jenis", "dzikir");
            launchIntent.PutExtra("tipe", "pagi");

            // Extras do not make two PendingIntents distinct, so the request code does. Flags 0
            // means a later call with code 0 reuses the existing PendingIntent, and SetRepeating
            // then replaces the earlier alarm instead of adding another.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 0, launchIntent, 0);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // RtcWakeup uses wall-clock time and wakes the device. If 05:30 has already passed
            // today, the trigger time is in the past, so the alarm fires right away and then
            // repeats every 24 hours.
            alarmManager.SetRepeating(
                AlarmType.RtcWakeup,
                calendar.TimeInMillis,
                AlarmManager.IntervalDay,
                pendingIntent);
        }

        void dzikir_petang(Context context)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // 16:00 equals ReceiverAmalan's lower bound for the afternoon window, and its >=
            // comparison lets this alarm through.
            calendar.Set(Java.Util.CalendarField.HourOfDay, 16);
            calendar.Set(Java.Util.CalendarField.Minute, 00);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            Intent launchIntent = new Intent(context, typeof(ReceiverAmalan));
            launchIntent.PutExtra("jenis", "dzikir");
            launchIntent.PutExtra("tipe", "petang");

            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 1, launchIntent, 0);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(
                AlarmType.RtcWakeup,
                calendar.TimeInMillis,
                AlarmManager.IntervalDay,
                pendingIntent);
        }

        void hadist_pagi(Context context)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // 06:00 is before the 12:00 cutoff, so the morning hadith is delivered.
            calendar.Set(Java.Util.CalendarField.HourOfDay, 06);
            calendar.Set(Java.Util.CalendarField.Minute, 0);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            Intent launchIntent = new Intent(context, typeof(ReceiverAmalan));
            launchIntent.PutExtra("jenis", "hadist");

            // The hadist intents in this method and hadist_malam are identical, so request codes 2
            // and 3 are what keep them as two separate alarms.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 2, launchIntent, 0);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(
                AlarmType.RtcWakeup,
                calendar.TimeInMillis,
                AlarmManager.IntervalDay,
                pendingIntent);
        }

        void hadist_malam(Context context)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // 21:00 sits on the upper edge of the 16:00–21:00 window in which ReceiverAmalan
            // suppresses hadist. The leftover milliseconds put the trigger just past it.
            calendar.Set(Java.Util.CalendarField.HourOfDay, 21);
            calendar.Set(Java.Util.CalendarField.Minute, 0);
            calendar.Set(Java.Util.CalendarField.Second, 0);

            Intent launchIntent = new Intent(context, typeof(ReceiverAmalan));
            launchIntent.PutExtra("jenis", "hadist");


            PendingIntent pendingIntent = PendingIntent.GetBroadcast(context, 3, launchIntent, 0);

            AlarmManager alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(
                AlarmType.RtcWakeup,
                calendar.TimeInMillis,
                AlarmManager.IntervalDay,
                pendingIntent);
        }



    }
}
