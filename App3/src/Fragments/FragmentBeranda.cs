/*
 * Home screen fragment where the user picks a surah and a verse from the local `quran` table and
 * starts or stops a background service, with its state kept in the "UserInfo" shared preferences.
 * OnCreateView reads the saved verse id and flags, fills the surah spinner, then fills the verse
 * spinner for the saved verse's surah. Picking another surah reloads the verse spinner through
 * surah_ItemSelected. The button checks the overlay permission, then either stops the service or
 * stores the chosen verse id and starts it. On the first start it also schedules four daily
 * reminder broadcasts.
 */
using System;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using App3.DB;
using Android.Database.Sqlite;
using System.Collections.Generic;
using Android.Support.V4.Content;
using Android.Provider;
using Firebase.Iid;
using Android.Util;
using System.Threading.Tasks;
using Android.Database;
using Android.Gms.Common;
using App3.Receivers;
using Java.Util;
using Plugin.Connectivity;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace App3.Fragments
{
    public class FragmentBeranda : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Both spinners are filled from the database; a surah's position in its spinner plus one
        /// is used as its surah number.
        /// </summary>
        Spinner surah, ayat;
        Button mulai;
        DBHelper db;
        SQLiteDatabase sqliteDB;
        /// <summary>
        /// Lists of spinner labels; each verse label has the form "number : text", which
        /// Mulai_Click splits on ':' and Ayat_Sekarang matches by exact string.
        /// </summary>
        List<string> list_surah, list_ayat;
        /// <summary>
        /// Backing lists for the spinners. They are fields, so rows added by one query stay until
        /// cleared; surah_ItemSelected clears quran2 before a reload.
        /// </summary>
        List<Quran> quran = new List<Quran>();
        List<Quran2> quran2 = new List<Quran2>();
        /// <summary>
        /// Passed to Activity.StartActivityForResult, so the result goes to the hosting activity's
        /// OnActivityResult, not to this fragment.
        /// </summary>
        public static int ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE = 101;
        /// <summary>
        /// False until the first ItemSelected event, so the spinner's own initial selection does
        /// not replace the verse list built by Ayat_Sekarang.
        /// </summary>
        bool userClick;
        /// <summary>
        /// Copies of the "tampil" ("ya" while the service is flagged as running) and "pertama"
        /// ("ya" until the first start) preferences; they are compared as literal strings.
        /// </summary>
        string tampil, pertama_instal;
        /// <summary>
        /// Copy of the "target" preference (default 7). Mulai_Click treats 0 as meaning the day's
        /// target is already met and does not start the service.
        /// </summary>
        int target;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Without this flag the fragment's OnCreateOptionsMenu and OnOptionsItemSelected are
            // not called.
            HasOptionsMenu = true;
        }

        public static FragmentBeranda NewInstance()
        {
            // Gives the fragment an empty arguments Bundle; nothing is stored in it here.
            var frag = new FragmentBeranda { Arguments = new Bundle() };
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_beranda, container, false);
            surah = view.FindViewById<Spinner>(Resource.Id.spinnerSurat);
            ayat = view.FindViewById<Spinner>(Resource.Id.spinnerAyat);
            mulai = view.FindViewById<Button>(Resource.Id.mulai);

            db = new DBHelper(Context);
            sqliteDB = db.WritableDatabase;
            ISharedPreferences sharedPref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor editor = sharedPref.Edit();
            // Defaults for a fresh install: verse id 1, service not shown, first install, target
            // 7.
            int id = sharedPref.GetInt("id", 1);
            tampil = sharedPref.GetString("tampil", "tidak");
            pertama_instal = sharedPref.GetString("pertama", "ya");
            target = sharedPref.GetInt("target", 7);

            // Order matters: Nama_Surah attaches the surah ItemSelected handler, and Ayat_Sekarang
            // then fills the verse spinner that the handler's first (ignored) event would
            // otherwise replace.
            Nama_Surah(id);
            Ayat_Sekarang(id);

            // Restores the stop look of the button when the service was left running.
            if (tampil == "ya")
            {
                mulai.Text = "Berhenti";
                mulai.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.button_merah);
                mulai.SetTextColor(Android.Graphics.Color.ParseColor("#008641"));
            }

            mulai.Click += Mulai_Click;

            // The vendor auto-start prompt appears on every view creation until a start writes
            // "pertama" = "tidak".
            if (pertama_instal == "ya")
            {
                cekVendor();
            }

            return view;
        }

        /// <summary>
        /// Toggles the service. On API 23 and above, a missing overlay permission sends the user to
        /// the system settings page for this package instead, and nothing is toggled on that click.
        /// </summary>
        private void Mulai_Click(object sender, System.EventArgs e)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt >= 23 && !Settings.CanDrawOverlays(Activity))
            {
                Intent intent = new Intent("android.settings.action.MANAGE_OVERLAY_PERMISSION");
                intent.SetData(Android.Net.Uri.Parse("package:" + Android.App.Application.Context.PackageName));
                Activity.StartActivityForResult(intent, ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE);
            }
            else
            {
                ISharedPreferences sharedPref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                ISharedPreferencesEditor editor = sharedPref.Edit();

                // Stopping only clears the flag and resets the button; the service is not told to
                // stop from this method.
                if (tampil == "ya")
                {
                    editor.PutString("tampil", "tidak");
                    editor.Apply();
                    tampil = "tidak";
                    mulai.Text = "Mulai";
                    mulai.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.button_biru);
                    mulai.SetTextColor(Android.Graphics.Color.ParseColor("#F5F5F6"));
                    Toast.MakeText(Context, "Layanan Dihentikan", ToastLength.Short).Show();
                }
                else
                {
                    // The label "5 : text" splits into "5 " and " text". int.Parse accepts the
                    // trailing space, giving 5.
                    string[] isi = ayat.SelectedItem.ToString().Split(':');

                    // Assumes spinner order equals surah numbering: position 0 is surah 1.
                    int isi2 = surah.SelectedItemPosition + 1;

                    ICursor id = sqliteDB.RawQuery("select id from quran where surah='" + isi2 + "' and ayat =" + int.Parse(isi[0]), null);
                    // If no row matches, the stored "id" stays unchanged and the service starts
                    // from the previous verse.
                    if (id.Count > 0)
                    {
                        id.MoveToFirst();
                        editor.PutInt("id", id.GetInt(id.GetColumnIndex("id")));
                        editor.Apply();
                        id.Close();
                    }
                    // With the target at 0, the flags are written as if started and the activity
                    // closes, but no service is started.
                    if (target == 0)
                    {
                        Toast.MakeText(Context, "Target ayat hari ini sudah tercapai", ToastLength.Short).Show();
                        editor.PutString("tampil", "ya");
                        editor.PutString("pertama", "tidak");
                        editor.Apply();
                        Activity.Finish();
                    }
                    else
                    {
                        StartForegroundServiceComapt(Context);
                    }
                }
            }
            // Uses the value read when the view was created, so within one view this block runs on
            // every click while that value was "ya", including the permission branch above.
            if (pertama_instal == "ya")
            {
                // The Firebase token step is skipped when offline; the four alarms are still
                // scheduled.
                if (CrossConnectivity.Current.IsConnected)
                {
                    IsPlayServicesAvailable();
                }
                dzikir_pagi();
                dzikir_petang();
                hadist_pagi();
                hadist_malam();
            }
        }

        /// <summary>
        /// Marks the service as running and past first install before starting it, then closes the
        /// host activity. On Android O and above the service must be started as a foreground
        /// service.
        /// </summary>
        private void StartForegroundServiceComapt(Context context)
        {
            ISharedPreferences sharedPref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor editor = sharedPref.Edit();

            editor.PutString("tampil", "ya");
            editor.PutString("pertama", "tidak");
            editor.Apply();


            Intent service = new Intent(context, typeof(Servis));
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                context.StartForegroundService(service);
            }
            else
            {
                context.StartService(service);
            }
           Activity.Finish();
        }

        /// <summary>
        /// On one manufacturer's devices, except models whose name contains "mi a", asks the user
        /// to enable auto-start and opens that vendor's auto-start settings screen from the
        /// dialog's button.
        /// </summary>
        private void cekVendor()
        {
            string manufacturer = Android.OS.Build.Manufacturer.ToLower();
            if ("xiaomi".Equals(manufacturer) && !Android.OS.Build.Model.ToLower().Contains("mi a"))
            {
                AlertDialog.Builder build = new AlertDialog.Builder(Context);
                build.SetTitle("Peringatan!");
                build.SetMessage("Aktifkan 'mulai otomatis' pada telepon Xiaomi anda untuk aplikasi ini");
                build.SetPositiveButton("Lanjut", (senderAlert, args) => {
                    Intent intent = new Intent();
                    intent.SetComponent(new ComponentName("com.miui.securitycenter", "com.miui.permcenter.autostart.AutoStartManagementActivity"));
                    StartActivity(intent);
                });
                Dialog dialog = build.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Fills the surah spinner with the distinct surah names, then selects the surah of the
        /// verse with the given id.
        /// </summary>
        private void Nama_Surah(int id)
        {
            ICursor cursor = sqliteDB.RawQuery("select DISTINCT nama_surah from quran", null);
            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Quran qr = new Quran();
                    qr.Nama_Surah = cursor.GetString(cursor.GetColumnIndex("nama_surah"));
                    quran.Add(qr);
                }
                while (cursor.MoveToNext());
                cursor.Close();
            }
            // At this point quran holds only the name rows, so each spinner entry is one surah
            // name.
            list_surah = new List<string>();
            foreach (Quran qr in quran)
            {
                list_surah.Add(qr.Nama_Surah);
            }
            ArrayAdapter adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleSpinnerItem, list_surah);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            surah.Adapter = adapter;
            // Appends one more Quran object carrying only the current surah name to the same list.
            ICursor cursor2 = sqliteDB.RawQuery("select nama_surah from quran where id=" + id, null);
            if (cursor2.Count > 0)
            {
                cursor2.MoveToFirst();
                do
                {
                    Quran qr = new Quran();
                    qr.Nama_Surah_Sekarang = cursor2.GetString(cursor2.GetColumnIndex("nama_surah"));
                    quran.Add(qr);
                }
                while (cursor2.MoveToNext());
                cursor2.Close();
            }

            // The object appended last carries the current name, so the final SetSelection call in
            // this loop sets the shown surah.
            foreach (Quran qr in quran)
            {
                surah.SetSelection(adapter.GetPosition(qr.Nama_Surah_Sekarang));
            }
            // Attached after the selection is set; the first event that follows is ignored through
            // userClick.
            surah.ItemSelected += surah_ItemSelected;
        }

        /// <summary>
        /// Looks up the surah of the saved verse, loads all its verses as "ayat : teks" labels,
        /// then selects the saved verse. It calls MoveToFirst without a count check, so the id must
        /// exist in the table.
        /// </summary>
        private void Ayat_Sekarang(int id)
        {
            ICursor cursor1 = sqliteDB.RawQuery("select surah from quran where id=" + id, null);
            cursor1.MoveToFirst();
            ICursor cursor = sqliteDB.RawQuery("select teks, ayat from quran where surah=" + cursor1.GetInt(cursor1.GetColumnIndex("surah")), null);
            cursor1.Close();
            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Quran2 qr = new Quran2();
                    qr.Teks = cursor.GetString(cursor.GetColumnIndex("teks"));
                    qr.Ayat = cursor.GetInt(cursor.GetColumnIndex("ayat"));
                    quran2.Add(qr);
                }
                while (cursor.MoveToNext());
                cursor.Close();
            }
            list_ayat = new List<string>();
            foreach (Quran2 qr in quran2)
            {
                list_ayat.Add(qr.Ayat + " : " + qr.Teks);
            }
            // Label format must match the string rebuilt below for GetPosition to find it.
            ArrayAdapter adapter = new ArrayAdapter(Activity, Android.Resource.Layout.SimpleSpinnerItem, list_ayat);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            ayat.Adapter = adapter;
            // Appends an object carrying only the current verse number and text; as in Nama_Surah,
            // the last SetSelection in the loop sets the shown verse.
            ICursor cursor2 = sqliteDB.RawQuery("select ayat, teks from quran where id=" + id, null);
            if (cursor2.Count > 0)
            {
                cursor2.MoveToFirst();
                do
                {
                    Quran2 qr = new Quran2();
                    qr.Ayat_Sekarang = cursor2.GetInt(cursor2.GetColumnIndex("ayat"));
                    qr.Teks_Sekarang = cursor2.GetString(cursor2.GetColumnIndex("teks"));
                    quran2.Add(qr);
                }
                while (cursor2.MoveToNext());
                cursor2.Close();
            }

            foreach (Quran2 qr in quran2)
            {
                ayat.SetSelection(adapter.GetPosition(qr.Ayat_Sekarang + " : " + qr.Teks_Sekarang));
            }
        }

        /// <summary>
        /// Here the parameter is a surah number, not a row id. The caller clears quran2 first,
        /// otherwise the new surah's verses would be added after the old ones.
        /// </summary>
        private void Ayat_Pilihan(int id)
        {
            ICursor cursor = sqliteDB.RawQuery("select teks, ayat from quran where surah=" + id, null);
            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Quran2 qr = new Quran2();
                    qr.Teks = cursor.GetString(cursor.GetColumnIndex("teks"));
                    qr.Ayat = cursor.GetInt(cursor.GetColumnIndex("ayat"));
                    quran2.Add(qr);
                }
                while (cursor.MoveToNext());
                cursor.Close();
            }
            list_ayat = new List<string>();
            foreach (Quran2 qr in quran2)
            {
                list_ayat.Add(qr.Ayat + " : " + qr.Teks);
            }
            ArrayAdapter adapter = new ArrayAdapter(Context, Android.Resource.Layout.SimpleSpinnerItem, list_ayat);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            ayat.Adapter = adapter;

        }

        /// <summary>
        /// Ignores the first event, which comes from the initial selection. Later picks reload the
        /// verse list for surah position + 1, e.g. position 2 loads surah 3.
        /// </summary>
        void surah_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (userClick)
            {
                quran2.Clear();
                Ayat_Pilihan(surah.SelectedItemPosition + 1);
            }
            userClick = true;
        }

        /// <summary>
        /// Schedules a daily broadcast at 05:30 today. If that time has already passed, the first
        /// trigger lies in the past and AlarmManager delivers it at once.
        /// </summary>
        private void dzikir_pagi()
        { 
            Calendar calendar = Calendar.Instance;
            calendar.Set(CalendarField.HourOfDay, 5);
            calendar.Set(CalendarField.Minute, 30);
            calendar.Set(CalendarField.Second, 0);

            Intent intent = new Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "dzikir");
            intent.PutExtra("tipe", "pagi");
            // Each reminder uses its own request code (0 to 3). Extras do not make PendingIntents
            // distinct, so a shared code would merge alarms. Calling again with the same code
            // replaces the existing alarm rather than adding one.
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Context, 0, intent, 0);

            AlarmManager am = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            am.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Daily "petang" dzikir broadcast at 16:00, request code 1.
        /// </summary>
        private void dzikir_petang()
        {
            Calendar calendar = Calendar.Instance;
            calendar.Set(CalendarField.HourOfDay, 16);
            calendar.Set(CalendarField.Minute, 00);
            calendar.Set(CalendarField.Second, 0);

            Intent intent = new Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "dzikir");
            intent.PutExtra("tipe", "petang");
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Context, 1, intent, 0);

            AlarmManager am = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            am.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Daily hadist broadcast at 06:00 with no "tipe" extra. It differs from hadist_malam only
        /// by request code 2.
        /// </summary>
        private void hadist_pagi()
        {
            Calendar calendar = Calendar.Instance;
            calendar.Set(CalendarField.HourOfDay, 6);
            calendar.Set(CalendarField.Minute, 00);
            calendar.Set(CalendarField.Second, 0);

            Intent intent = new Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "hadist");
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Context, 2, intent, 0);

            AlarmManager am = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            am.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Daily hadist broadcast at 21:00, request code 3.
        /// </summary>
        private void hadist_malam()
        {
            Calendar calendar = Calendar.Instance;
            calendar.Set(CalendarField.HourOfDay, 21);
            calendar.Set(CalendarField.Minute, 00);
            calendar.Set(CalendarField.Second, 0);

            Intent intent = new Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "hadist");
            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Context, 3, intent, 0);

            AlarmManager am = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            am.SetRepeating(AlarmType.RtcWakeup, calendar.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Checks Google Play services. A resolvable problem is only logged; an unsupported device
        /// closes the activity. When the services are present, it deletes the Firebase instance ID
        /// and logs the token.
        /// </summary>
        public async void IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Context);
            if (resultCode != Android.Gms.Common.ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    System.Console.WriteLine(GoogleApiAvailability.Instance.GetErrorString(resultCode));
                else
                {
                    System.Console.WriteLine("This device is not supported");
                    Activity.Finish();
                }

                return;

            }
            else
            {
                // DeleteInstanceId is a blocking call, so it runs on a pool thread rather than the
                // UI thread.
                await Task.Run(() =>
                               {
                                   var instance = FirebaseInstanceId.Instance;
                                   instance.DeleteInstanceId();
                                   Log.Debug("TAG", "InstanceID token: " + instance.Token);
                               });
            }
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            base.OnCreateOptionsMenu(menu, inflater);
            inflater.Inflate(Resource.Menu.main, menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The about item shows a donation dialog whose button copies the account number to the
            // clipboard. Returning true marks the item as handled.
            if (id == Resource.Id.action_about)
            {
                AlertDialog.Builder build = new AlertDialog.Builder(Context);
                build.SetTitle("Donasi (Bank Muamalat)");
                build.SetMessage("1234567890 - Pemilik Rekening");
                build.SetPositiveButton("Salin Norek", (senderAlert, args) => {
                    ClipboardManager clipboard = (ClipboardManager)Context.GetSystemService(Context.ClipboardService);
                    ClipData clip = ClipData.NewPlainText("No. Rek", "1234567890");
                    clipboard.PrimaryClip = clip;
                    Toast.MakeText(Context, "Berhasil Menyalin", ToastLength.Short).Show();
                });
                Dialog dialog = build.Create();
                dialog.Show();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

    }
}
