// Stand-in for Firebase (Analytics, Instance ID, Messaging) and Google Play services (AdMob, availability) on the
// headless phone: Play services are there, the instance id issues a token, topics are recorded, the ad view shows nothing.
using System;
using System.Collections.Generic;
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
        string _token;
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        /// <summary>This install's token: issued when first read, and again after DeleteInstanceId.</summary>
        public string Token { get { lock (this) return _token ??= Guid.NewGuid().ToString("N"); } }
        public void DeleteInstanceId() { lock (this) _token = null; }
    }

    public class FirebaseInstanceIdService : Service
    {
        public virtual void OnTokenRefresh() { }
    }
}

namespace Firebase.Messaging
{
    public sealed class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
        public readonly HashSet<string> Topics = new HashSet<string>();
        public void SubscribeToTopic(string topic) { lock (Topics) Topics.Add(topic); }
    }

    public class FirebaseMessagingService : Service
    {
        public virtual void OnMessageReceived(RemoteMessage message) { }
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
