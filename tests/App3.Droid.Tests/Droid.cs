using System;
using Android.App;
using Android.Content;
using DeviceStub;

namespace App3.Droid.Tests
{
    /// <summary>The app on the phone: its process, its preferences, and the phone's clock.</summary>
    static class Droid
    {
        /// <summary>A fresh install, started with the phone's local time in the given hour (its time zone moved there).</summary>
        public static Phone Start(int hour = -1)
        {
            int offset = hour < 0 ? 0 : ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
            if (offset > 14) offset -= 24;
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            TimeZoneInfo.ClearCachedData();
            return Phone.Start("android");
        }

        public static ActivityThread Thread(this Phone phone) => ((AndroidDriver)phone.Driver).Thread;
        public static ISharedPreferences Prefs(this Phone phone) => phone.Thread().AppContext.GetSharedPreferences("UserInfo", FileCreationMode.Private);

        /// <summary>What the app stored earlier, as its screens and receivers store it.</summary>
        public static Phone Stored(this Phone phone, string key, object value)
        {
            var edit = phone.Prefs().Edit();
            if (value is int i) edit.PutInt(key, i); else edit.PutString(key, (string)value);
            edit.Apply();
            return phone;
        }

        /// <summary>The overlay allowed, then "Mulai" on the home tab: the card is shown.</summary>
        public static string Remind(this Phone phone)
        {
            phone.Thread().OverlayAllowed = true;
            return phone.Run("tap Mulai");
        }
    }
}
