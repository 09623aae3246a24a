// Stand-in for Firebase (Analytics, Instance ID, Messaging) and Google Play services (AdMob, availability) on the
// headless phone: Play services are there, the instance id issues a token per install (its refresh reaches the app), topics
// are recorded, a cloud message arrives as a broadcast, the ad view shows nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Views;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics Instance = new FirebaseAnalytics();
        public static FirebaseAnalytics GetInstance(Context context) => Instance;
    }
}

namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<ActivityThread, FirebaseInstanceId> Installs = new ConditionalWeakTable<ActivityThread, FirebaseInstanceId>();
        string _token;
        public static FirebaseInstanceId Instance => Installs.GetValue(ActivityThread.Current, _ => new FirebaseInstanceId());

        /// <summary>This install's token: issued when first read, and again after DeleteInstanceId; each new one is
        /// handed to the app's INSTANCE_ID_EVENT service.</summary>
        public string Token
        {
            get
            {
                lock (this)
                {
                    if (_token != null) return _token;
                    foreach (var service in ActivityThread.Current.Declared("service", "com.google.firebase.INSTANCE_ID_EVENT"))
                        ActivityThread.Current.AppContext.StartService(new Intent(ActivityThread.Current.AppContext, service));
                    return _token = Guid.NewGuid().ToString("N");
                }
            }
        }

        public void DeleteInstanceId() { lock (this) _token = null; }
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) { OnTokenRefresh(); return StartCommandResult.NotSticky; }
    }

    /// <summary>The library's receiver: a message from the cloud (the broadcast com.google.android.c2dm.intent.RECEIVE,
    /// its data as extras) goes to the app's MESSAGING_EVENT service.</summary>
    public sealed class FirebaseInstanceIdReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            foreach (var service in ActivityThread.Current.Declared("service", "com.google.firebase.MESSAGING_EVENT")) context.StartService(intent.SetClass(context, service));
        }
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        static readonly ConditionalWeakTable<ActivityThread, FirebaseMessaging> Installs = new ConditionalWeakTable<ActivityThread, FirebaseMessaging>();
        public static FirebaseMessaging Instance => Installs.GetValue(ActivityThread.Current, _ => new FirebaseMessaging());
        public readonly HashSet<string> Topics = new HashSet<string>();
        public void SubscribeToTopic(string topic) { lock (Topics) Topics.Add(topic); }
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            OnMessageReceived(new RemoteMessage(intent.Extras?.KeySet().ToDictionary(k => k, intent.GetStringExtra) ?? new Dictionary<string, string>()));
            return StartCommandResult.NotSticky;
        }
    }

    public sealed class RemoteMessage : Java.Lang.Object
    {
        public RemoteMessage(IDictionary<string, string> data) => Data = data;
        public IDictionary<string, string> Data { get; }
    }
}

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) { }
    }

    public sealed class AdRequest : Java.Lang.Object
    {
        public sealed class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>The banner: no ad is ever served to it.</summary>
    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context) { }
        public void LoadAd(AdRequest request) { }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public sealed class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
        public bool IsUserResolvableError(int errorCode) => false;
        public string GetErrorString(int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "UNKNOWN_ERROR_CODE(" + errorCode + ")";
    }
}
