using System;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Application = Android.App.Application;
using Version = Android.OS.Version;
using Android.Content;
using App3.DB;
using Android.Locations;
using Android.Text;
using Android.Database.Sqlite;
using Android.Media;
using Android.Database;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using Android.Support.V7.Widget;
using Android.Net;
using Firebase.Analytics;
using Android.Graphics;
using System.Timers;

namespace App3
{
    
    /// <summary>
    /// Started service that shows a floating verse card over other apps through the window manager.
    /// OnStartCommand builds the card only while isStarted is false, so repeated start commands
    /// never add a second view.
    /// </summary>
    [Service]
    public class Servis : Service
    {
        IWindowManager _windowManager;
        WindowManagerLayoutParams _layoutParams;
        View _floatingView;

        TextView teks, surah_ayat, juz, terjemahan, txt_skip, txt_target;
        ImageView keluar, tutup, selanjutnya, sebelumnya;
        List<Quran> verses = new List<Quran>();
        /// <summary>
        /// id is the verse shown and saved under "id". i follows it and goes into the audio URL and
        /// the saved id on exit.
        /// </summary>
        int id=1, i, ukuran;
        DBHelper db;
       

        SQLiteDatabase sqliteDB;
 
        MediaPlayer player;
        bool isStarted;
        const string NOTIFICATION_CHANNEL_ID = "com.quran.guard.foreground";

        Timer timer;
        int waktu;
        Receivers.ReceiverScreenOn receiver;
        public override void OnCreate()
        {
            base.OnCreate();
            //notifikasi untuk foreground (Tidak tertutup ketika layanan ditutup)
            notif_foreground(this);
            FirebaseAnalytics.GetInstance(this);
        }
        //mengatur flag layanan (berjalan)
        public override StartCommandResult OnStartCommand(Android.Content.Intent intent, StartCommandFlags flags, int startId)
        {
            // The view is added to the window manager only once. Each close path resets isStarted
            // so the next start command rebuilds the card.
            if (!isStarted)
            {
                //mengimport custom layout
                _floatingView = LayoutInflater.From(this).Inflate(Resource.Layout.layanan_banner, null);

                db = new DBHelper(this);
                sqliteDB = db.WritableDatabase;
                player = new MediaPlayer();
                timer = new Timer();

                //mendeklarasi widget yang terdapat dalam custom layout
                keluar = _floatingView.FindViewById<ImageView>(Resource.Id.btnexit);
                tutup = _floatingView.FindViewById<ImageView>(Resource.Id.btnClose);
                selanjutnya = _floatingView.FindViewById<ImageView>(Resource.Id.btnNext);
                sebelumnya = _floatingView.FindViewById<ImageView>(Resource.Id.btnPrev);
                teks = _floatingView.FindViewById<TextView>(Resource.Id.textarab);
                surah_ayat = _floatingView.FindViewById<TextView>(Resource.Id.textsurat);
                juz = _floatingView.FindViewById<TextView>(Resource.Id.juz);
                terjemahan = _floatingView.FindViewById<TextView>(Resource.Id.textterjemahan);
                CardView cv = _floatingView.FindViewById<CardView>(Resource.Id.cardview);
                LinearLayout l = _floatingView.FindViewById<LinearLayout>(Resource.Id.linear2);
                txt_skip = _floatingView.FindViewById<TextView>(Resource.Id.txt_skip);
                txt_target = _floatingView.FindViewById<TextView>(Resource.Id.txt_target);

                //mengambil font untuk arab
                Typeface hafs = Typeface.CreateFromAsset(Assets, "fonts/hafs.ttf");
                teks.SetTypeface(hafs, TypefaceStyle.Normal);

                // The editor is shared by the button handlers. The Next and Prev buttons only call
                // PutInt, so their id stays in memory until the exit or close button calls Apply.
                ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                var edit = pref.Edit();

                //menarik data tersimpan untuk id,pembaca,ukuran,terjemahan,skip,target
                id = pref.GetInt("id", 1);
                string pembaca = pref.GetString("pembaca", "ar.alafasy");
                ukuran = pref.GetInt("ukuran", 28);
                string ter = pref.GetString("terjemahan", "ya");
                string skip = pref.GetString("skip", "tidak");
                // target counts the verses still to read. The card shows "Target: n", and Next
                // hides itself when n reaches 1.
                int target = pref.GetInt("target", 7);

                i = id;
                //method untuk memanggil informasi dari database sesuai id
                Data(i);

                //mengatur ukuran teks arab dan terjemahan
                teks.TextSize = ukuran;
                terjemahan.TextSize = 16;
                //mengatur teks target
                txt_target.Text = "Target: " + target;

                if (target == 1)
                {
                    selanjutnya.Visibility = ViewStates.Gone;
                }
                //ketika terjemahan diatur tidak terlihat, terjemahan hilang
                if (ter == "tidak")
                {
                    terjemahan.Visibility = ViewStates.Gone;
                }

                //mengecek sdk untuk penempatan tampilan pada android baru
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    // From API 26, overlay windows must use ApplicationOverlay. NotFocusable lets
                    // key input pass to the app underneath while the card still takes touches.
                    _layoutParams = new WindowManagerLayoutParams(
                            ViewGroup.LayoutParams.WrapContent,
                            ViewGroup.LayoutParams.WrapContent,
                            WindowManagerTypes.ApplicationOverlay,
                            WindowManagerFlags.NotFocusable,
                            Format.Translucent)
                    { Gravity = GravityFlags.Center, X = 0, Y = 0, };
                }
                //untuk android lama
                else
                {
                    _layoutParams = new WindowManagerLayoutParams(
                              ViewGroup.LayoutParams.WrapContent,
                              ViewGroup.LayoutParams.WrapContent,
                               WindowManagerTypes.Phone,
                               WindowManagerFlags.NotFocusable,
                                Format.Translucent)
                    { Gravity = GravityFlags.Center, X = 0, Y = 0, };
                }
                //pertama visibilitas view menggunakan layoutparams
                _windowManager = GetSystemService("window").JavaCast<IWindowManager>();
                // AddView needs the overlay permission to be granted, or the call throws.
                _windowManager.AddView(_floatingView, _layoutParams);

                //ketika tombol ke-selanjutnya di tekan
                selanjutnya.Click += (e, o) =>
                {
                    // 6236 is taken as the last id. Next wraps from it to id 1.
                    if (id == 6236)
                    {
                        Data(i = id = 1);
                        edit.PutInt("id", 1);
                    }
                    else
                    {
                        //proses mengupdate informasi sesuai dengan id dan disimpan diperangkat
                        i = id += 1;
                        Data(i);
                        edit.PutInt("id", i);
                    }

                    //ketika ditekan, target berubah
                    int t = target - 1;
                    target = t;
                    txt_target.Text = "Target: " + t;
                    //ketika target berakhir, tombol pindah not visible
                    if (t == 1)
                    {
                        selanjutnya.Visibility = ViewStates.Gone;
                    }

                    //ketika bacaan sedang dijalankan, bacaan dihentikan
                    if (player.IsPlaying)
                    {
                        player.Stop();
                    }
                };

                sebelumnya.Click += (e, o) =>
                {
                    //proses mengupdate informasi sesuai dengan id dan disimpan diperangkat
                    if (id > 1)
                    {
                        i = id -= 1;
                        Data(i);
                        edit.PutInt("id", i);
                    }

                    //ketika ditekan, target berubah
                    int t = target + 1;
                    target = t;
                    txt_target.Text = "Target: " + t;
                    //ketika target tidak sama dengan 1, tombol selanjutnya visible
                    selanjutnya.Visibility = ViewStates.Visible;

                    //ketika bacaan sedang dijalankan, bacaan dihentikan
                    if (player.IsPlaying)
                    {
                        player.Stop();
                    }
                };

                //ketika tombol keluar ditekan
                keluar.Click += (e, o) =>
                {
                    // Exiting saves the next id (i + 1, or 1 after the last id 6236, as Next wraps) so the
                    // following reminder starts after the verse just read. It also saves target - 1, which
                    // counts this verse as read.
                    edit.PutInt("id", i == 6236 ? 1 : i + 1);

                    edit.PutInt("target", target - 1);

                    edit.Apply();

                    // A target of 1 means this exit used up the target, so the notif_target
                    // broadcast is sent.
                    if (target == 1)
                    {
                        Android.Content.Intent i = new Android.Content.Intent("com.quran.guard.notif_target");
                        this.SendBroadcast(i);
                    }

                    //ketika timer diketahui berjalan
                    if (timer.Enabled)
                    {
                        // timer berjalan, akan distop
                        timer.Stop();
                    }
                    //ketika bacaan sedang dijalankan, bacaan dihentikan
                    if (player.IsPlaying)
                    {
                        player.Stop();
                    }

                    _windowManager.RemoveView(_floatingView);
                    isStarted = false;
                };

                //ketika tombol tutup (tanda x) ditekan
                tutup.Click += (e, o) =>
                {
                    // jml_klik counts every close over the life of the app and is never reset
                    // here. The notif_klik broadcast fires only on exactly the 10th close, and
                    // only in "selalu" mode.
                    int klik = pref.GetInt("jml_klik", 0);
                    string tampil = pref.GetString("tampilmode", "selalu");

                    klik = klik + 1;
                    edit.PutInt("jml_klik", klik);
                    edit.Apply();

                    //ketika timer diketahui berjalan
                    if (timer.Enabled)
                    {
                        //timer akan distop
                        timer.Stop();
                    }

                    //ketika bacaan sedang dijalankan, bacaan dihentikan
                    if (player.IsPlaying)
                    {
                        player.Stop();
                    }

                    // RemoveView runs before the broadcast so the card is already gone when the
                    // receiver reacts.
                    _windowManager.RemoveView(_floatingView);
                    isStarted = false;
                    if (tampil == "selalu" && klik == 10)
                    {
                        Android.Content.Intent i = new Android.Content.Intent("com.quran.guard.notif_klik");
                        this.SendBroadcast(i);
                    }
                };

                //ketika double tap ditekan, bacaan dijalankan/dihentikan
                GestureDetector _gestureDetector = new GestureDetector(this, new GestureListener());

                _gestureDetector.DoubleTap += async (object sender, GestureDetector.DoubleTapEventArgs e) => {
                    // Double tap detected
                    bool isConnected = CrossConnectivity.Current.IsConnected;

                    //pertama mengecek koneksi internet
                    //bernilai true ketika terkoneksi internet
                    if (isConnected == false)
                    {
                        Toast.MakeText(this, "Tidak Ada Koneksi Internet", ToastLength.Short).Show();
                    }
                    else
                    {
                        //klik jika bacaan sedang berjalan
                        if (player.IsPlaying)
                        {
                            player.Stop();
                        }
                        //selain itu berarti tidak berjalan
                        else
                        {
                            //ketika timer tidak berjalan, bacaan akan dimulai
                            if (!timer.Enabled)
                            {
                                //url selanjutnya berdasarkan pembaca
                                string url = "http://cdn.alquran.cloud/media/audio/ayah/" + pembaca + "/" + i + "/high";

                                // A new player is made on each play. The old one is not released.
                                player = new MediaPlayer();

                                await player.SetDataSourceAsync(ApplicationContext, Android.Net.Uri.Parse(url));
                                //bacaan dijalankan setelah siap
                                player.Prepared += (s, ev) => ((MediaPlayer)s).Start();
                                //bacaan dipersiapkan
                                player.PrepareAsync();
                            }
                        }
                    }
                };

                //fungsi layanan ketika ditekan, dijalankan dengan gesturedetector
                teks.Touch += (object sender, View.TouchEventArgs e) =>
                {
                    // Only touches on the Arabic text reach the detector. GestureListener returns
                    // true from OnDown so the double tap can be recognised.
                    _gestureDetector.OnTouchEvent(e.Event);
                };

                //ketika user mengatur layanan untuk melakukan skip baca jika belum membaca
                if (skip == "ya")
                {
                    //timer berjalan secara mundur
                    txt_skip.Visibility = ViewStates.Visible;

                    // The card closes on the tick where waktu drops below 0, about 5 seconds after
                    // start. The display shows 3, 2, 1, 0, -1.
                    waktu = 4;

                    timer.Interval = 1000;
                    timer.Elapsed += Timer_Elapsed;
                    timer.Start();
                }

                //batalkan skip baca
                cv.Click += (e, o) =>
                {
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                    txt_skip.Visibility = ViewStates.Gone;
                };

                //batalkan skip baca
                l.Click += (e, o) =>
                {
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                    txt_skip.Visibility = ViewStates.Gone;
                };

                //batalkan skip baca
                terjemahan.Click += (e, o) =>
                {
                    if (timer.Enabled)
                    {
                        timer.Stop();
                    }
                    txt_skip.Visibility = ViewStates.Gone;
                };
                isStarted = true;
            }

            return StartCommandResult.NotSticky;
        }
        //mengatur timer yang berjalan secara mundur
        //ketika timer sampai pada 0 detik, layanan akan tutup
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            --waktu;

            //ketika timer berjalan, result message nya
            //elapsed untuk controller ui
            Application.SynchronizationContext.Post(_ => {
                txt_skip.Text = string.Format("Skip {0} detik!", waktu);
            }, null);

            //ketika waktu habis (timer habis)
            if (waktu < 0)
            {
                //layanan ditutup
                Application.SynchronizationContext.Post(_ => {
                    _windowManager.RemoveView(_floatingView);
                }, null);
                isStarted = false;
                timer.Stop();
            }
        }

        /// <summary>
        /// Before API 26 this does nothing, so no channel, no screen-on receiver and no foreground
        /// state are set up.
        /// </summary>
        private void notif_foreground(Android.Content.Context context)
        {
            //mengecek sdk terbaru android
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
                // The channel is created with Default importance and then set to Min. The value in
                // the initializer is the one that takes effect.
                NotificationChannel notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "Notifikasi Layanan", Android.App.NotificationImportance.Default)
                {
                    Description = "Menampilkan Notifikasi Qur'an Guard",
                    Importance = Android.App.NotificationImportance.Min
                };

                notificationManager.CreateNotificationChannel(notificationChannel);

                //untuk screen on (notifikasi muncul ketika telepon dibuka)
                receiver = new Receivers.ReceiverScreenOn();
                var filter = new IntentFilter();
                filter.AddAction(Intent.ActionScreenOn);
                filter.AddAction(Intent.ActionUserPresent);
                // The receiver is registered at run time because screen-on broadcasts are not
                // delivered to receivers declared in the manifest. Priority 999 asks for early
                // delivery.
                filter.Priority = 999;
                context.RegisterReceiver(receiver, filter);

                //notif foreground layanan ketika ditekan muncul notification setting
                Intent intent = new Intent();
                // Tapping the foreground notification opens this app's notification settings,
                // where the user can hide the channel.
                intent.SetAction("android.settings.APP_NOTIFICATION_SETTINGS");
                intent.PutExtra("android.provider.extra.APP_PACKAGE", Android.App.Application.Context.PackageName);

                PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

                //custom notifikasi
                var notification = new Android.Support.V4.App.NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
                        .SetWhen(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds())
                        .SetSmallIcon(Resource.Drawable.ic_stat_app)
                        .SetContentTitle("Qur'an Guard")
                        .SetContentText("Layanan Sedang Berjalan, Klik Untuk Mematifkan Notifikasi")
                        .SetColor(0x267956)
                        .SetContentIntent(pendingIntent);

                // The id must be non-zero for StartForeground. 99 is used for this persistent
                // notification.
                StartForeground(99, notification.Build());
            }        
        }

        //mengambil/menampilkan data berdasarkan id, adapter
        private void Data(int id)
        {
            // id is an int, so putting it straight into the query string cannot change the SQL.
            ICursor cursor = sqliteDB.RawQuery("select juz, nama_surah, ayat, teks, terjemahan from quran where id=" + id, new string[] { });

            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Quran data = new Quran();
                    
                    data.Juz = cursor.GetInt(cursor.GetColumnIndex("juz"));
                    data.Teks = cursor.GetString(cursor.GetColumnIndex("teks"));
                    data.Nama_Surah = cursor.GetString(cursor.GetColumnIndex("nama_surah"));
                    data.Ayat = cursor.GetInt(cursor.GetColumnIndex("ayat"));
                    data.Terjemahan = cursor.GetString(cursor.GetColumnIndex("terjemahan"));
                    // Results are added to verses and the list is never cleared. The foreach
                    // below writes every item, so the last one added wins, which is the verse just
                    // loaded. When no row matches, the list is left as it was and the card keeps
                    // the previous verse.
                    verses.Add(data);
                } while (cursor.MoveToNext());

                // The cursor is closed only when it has rows.
                cursor.Close();
            }

            foreach (Quran verse in verses)
            {
                teks.Text = verse.Teks;
                surah_ayat.Text = "(" + verse.Nama_Surah + ": " + verse.Ayat + ")";
                juz.Text = "Juz " + verse.Juz;
                terjemahan.Text = verse.Terjemahan;
            }
        }

        // ini implementasi service
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        // ini bisa dipakai setelah implementasi overlay view permission di   AndroidManifest
        public override void OnDestroy()
        {
            base.OnDestroy();
            // The view is removed only while it is attached. Removing a view that is not attached
            // throws.
            if (_floatingView != null && isStarted)
            {
                _windowManager.RemoveView(_floatingView);
                isStarted = false;
            }
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // The receiver is registered only on API 26 and up, so it is unregistered only
                // there.
                if (receiver != null)
                {
                    UnregisterReceiver(receiver);
                    receiver = null;
                }
            }
        }

        class GestureListener : GestureDetector.SimpleOnGestureListener
        {
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }

            public override bool OnDoubleTap(MotionEvent e)
            {
                return true;
            }
        }
    }
}
