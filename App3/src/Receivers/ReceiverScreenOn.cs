/*
 * Each time the screen turns on or the user unlocks, decides whether to start the Servis service
 * from settings kept in the "UserInfo" preferences. Nothing happens unless "tampil" is "ya" and
 * "target" is above zero. The "tampilmode" value then picks the rule: "selalu" starts the service
 * every time, "tertentu" only inside a start and end time stored in preferences, and "sibuk" only
 * outside three fixed daytime blocks. The service starts as a foreground service from Android 8.0
 * and as a plain service before that.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;

namespace App3.Receivers
{
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] { Intent.ActionScreenOn, Intent.ActionUserPresent }, Priority = 999)]

    public class ReceiverScreenOn : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
           

            var PREFS_PRIVATE = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            // With the default "tidak", the receiver does nothing until the setting has been saved
            // as "ya".
            var tampil = PREFS_PRIVATE.GetString("tampil", "tidak");
            var tampilmode = PREFS_PRIVATE.GetString("tampilmode", "selalu");
            var target = PREFS_PRIVATE.GetInt("target", 7);
            // Local time of day, compared against the windows below.
            TimeSpan time = DateTime.Now.TimeOfDay;
            if (tampil=="ya")
           {
                // One intent serves every branch; the branches decide only whether it is sent.
                Intent i = new Intent(context, typeof(Servis));
                if (target > 0)
                {


                    if (tampilmode == "selalu")
                    {
                            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                            {
                                // From Android 8.0, StartForegroundService is used, and the
                                // service must then call StartForeground shortly after starting.
                                context.StartForegroundService(i);
                            }
                            else
                            {
                                context.StartService(i);
                            }
                       
                    }
                    else if (tampilmode == "tertentu")
                    {
                        var jammulai = PREFS_PRIVATE.GetInt("jammulai", 0);
                        var menitmulai = PREFS_PRIVATE.GetInt("menitmulai", 1);

                        var jamselesai = PREFS_PRIVATE.GetInt("jamselesai", 23);
                        var menitselesai = PREFS_PRIVATE.GetInt("menitselesai", 59);

                        // Hour and minute are joined as "h:m", which TimeSpan.Parse reads as hours
                        // and minutes. For example, 9 and 5 give "9:5", that is 09:05, and the
                        // defaults give a window from 00:01 to 23:59.
                        string waktumulai = jammulai + ":" + menitmulai;

                        string waktuselesai = jamselesai + ":" + menitselesai;

                        TimeSpan storeDateMulai = TimeSpan.Parse(waktumulai);
                        TimeSpan storeDateSelesai = TimeSpan.Parse(waktuselesai);


                        // Both bounds are inclusive: with a window of 09:05 to 17:00, a screen-on
                        // at 17:00 still starts the service, but one at 17:01 does not.
                        if (storeDateMulai <= time && storeDateSelesai >= time)
                        {
                            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
                            {
                                context.StartForegroundService(i);
                            }
                            else
                            {
                                context.StartService(i);
                            }

                        }

                    }
                    else if (tampilmode == "sibuk")
                    {
                      

                        string waktu1 = "08:00";

                        string waktu2 = "11:30";

                        string waktu3 = "13:00";

                        string waktu4 = "15:00";

                        string waktu5 = "16:00";

                        string waktu6 = "17:00";

                        TimeSpan storeDate1 = TimeSpan.Parse(waktu1);
                        TimeSpan storeDate2 = TimeSpan.Parse(waktu2);

                        TimeSpan storeDate3 = TimeSpan.Parse(waktu3);
                        TimeSpan storeDate4 = TimeSpan.Parse(waktu4);

                        TimeSpan storeDate5 = TimeSpan.Parse(waktu5);
                        TimeSpan storeDate6 = TimeSpan.Parse(waktu6);

                        // True at or before 08:00, from 11:30 to 13:00, from 15:00 to 16:00, or
                        // from 17:00 on. So 12:00 starts the service, while 14:00 or 16:30 starts
                        // nothing.
                        if (time <= storeDate1 || (time >= storeDate2 && time <= storeDate3) || (time >= storeDate4 && time <= storeDate5) || time >= storeDate6)
                        {
                            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                            {
                                context.StartForegroundService(i);
                            }
                            else
                            {
                                context.StartService(i);
                            }

                        }




                    }


                }

            }


        }
    }
}
