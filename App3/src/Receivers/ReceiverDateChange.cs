/*
 * On each system date-change broadcast, resets the daily counters in the "UserInfo" preferences.
 * "jml_klik" returns to 0 and "target" is restored from "target_setting", with 7 when none is
 * saved.
 */
using Android.App;
using Android.Content;

namespace App3.Receivers
{
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new[] { Intent.ActionDateChanged })]
    public class ReceiverDateChange : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            ISharedPreferences pref = global::Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();

            int def_target = pref.GetInt("target_setting", 7);

            // This also overwrites any temporary target set during the day, such as the 3 written
            // by ReceiverUpdateTarget.
            edit.PutInt("jml_klik", 0);
            edit.PutInt("target", def_target);
            // Apply writes asynchronously, which is enough here because nothing reads the values
            // back in this method.
            edit.Apply();
        }
    }
}
