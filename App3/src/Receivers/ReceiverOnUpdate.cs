/*
 * After the app package is replaced, deletes the Firebase instance ID on a background thread,
 * reads the token again and logs only whether one came back.
 */
using System;
using Android.App;
using Android.Content;
using System.Threading.Tasks;
using Firebase.Iid;
using Android.Util;
using Android.OS;
using Android.Net;
using Android.Widget;

namespace App3.Receivers
{
    [BroadcastReceiver(Enabled = true)]
    [IntentFilter(new[] { "android.intent.action.MY_PACKAGE_REPLACED" })]


    public class ReceiverOnUpdate : BroadcastReceiver
    {
        // async void returns to the system at the first await, so GoAsync keeps the receiver
        // alive until the background work completes.
        public override async void OnReceive(Context context, Intent intent)
        {
            var pendingResult = GoAsync();
            try
            {
                await Task.Run(() =>
                {
                    FirebaseInstanceId firebaseInstanceId = FirebaseInstanceId.Instance;
                    firebaseInstanceId.DeleteInstanceId();
                    string token = firebaseInstanceId.Token;
                    Android.Util.Log.Debug("TAG", "InstanceID token: " + (token != null ? "received" : "none"));

                });
            }
            catch (Exception e)
            {
                // Exceptions thrown inside Task.Run surface at the await and are logged here, so a
                // failed refresh does not crash the process.
                Android.Util.Log.Warn("TAG", "InstanceID refresh failed: " + e.Message);
            }
            finally
            {
                // Runs on success and failure alike, so the pending broadcast result is always
                // finished.
                pendingResult.Finish();
            }

        }

        
    }

}
