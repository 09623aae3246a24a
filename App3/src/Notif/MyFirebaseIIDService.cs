/*
 * When the platform reports a new instance ID token, the service reads that token, logs it under
 * TAG, and subscribes this app instance to the "notif" topic.
 */
using Android.App;
using Android.Util;
using Firebase.Iid;

namespace App3.Notif
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class MyFirebaseIIDService : FirebaseInstanceIdService
    {
        const string TAG = "MyFirebaseIIDService";

        // mengambil token
        public override void OnTokenRefresh()
        {
            var refreshedToken = FirebaseInstanceId.Instance.Token;
            Log.Debug(TAG, "Refreshed token: " + refreshedToken);
            Firebase.Messaging.FirebaseMessaging.Instance.SubscribeToTopic("notif");
        }
    }
}
