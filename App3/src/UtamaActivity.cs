/*
 * Hosts the launcher screen: a bottom navigation bar swaps fragments into one container and shows
 * the banner ad only on the home tab. On start it inspects the incoming extras. A "jenis" of
 * "hadist" or "dzikir" opens AmalanHarianActivity with those extras copied, and "notif" switches
 * to the settings tab. A returning overlay-permission request, when granted, sets two preference
 * flags, starts the Servis service and closes this screen.
 */
using System;

using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Firebase.Analytics;
using Java.Lang;
using App3.Fragments;
using App3.Plugins;

namespace App3
{
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class UtamaActivity : AppCompatActivity
    {
        /// <summary>
        /// Shown only while the home tab is loaded and hidden on the other tabs.
        /// </summary>
        AdView adview;
        /// <summary>
        /// Passed to MobileAds.Initialize in tampil_iklan.
        /// </summary>
        string id_app = "ca-app-pub-0000000000000000~0000000000";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            adview = FindViewById<AdView>(Resource.Id.adview);
            // The returned instance is not kept and the call is made only for its side effect.
            FirebaseAnalytics.GetInstance(this);
            BottomNavigationView bottomNavigationView = FindViewById<BottomNavigationView>(Resource.Id.botNav);
            BottomNavigationViewUtils.SetShiftMode(bottomNavigationView, false, false);
            bottomNavigationView.NavigationItemSelected += BottomNavigation_NavigationItemSelected;
            // Must come after adview is found, because LoadFragment sets its visibility.
            LoadFragment(Resource.Id.menu_beranda);
            tampil_iklan();

            if (Intent.Extras != null)
            {
                // Only the "jenis" key triggers anything. A bundle holds one value per key, so at
                // most one of the three actions runs.
                foreach (string key in Intent.Extras.KeySet())
                {
                    string value = Intent.Extras.GetString(key);
                    Android.Util.Log.Debug("tes", "Key: {0} Value: {1}", key, value);
                    if (key == "jenis" && value == "hadist")
                    {
                        Intent amalan = new Intent(this, typeof(AmalanHarianActivity));
                        amalan.PutExtra("jenis", Intent.Extras.GetString("jenis"));
                        StartActivity(amalan);
                    }
                    else if (key == "jenis" && value == "dzikir")
                    {
                        Intent amalan = new Intent(this, typeof(AmalanHarianActivity));
                        amalan.PutExtra("jenis", Intent.Extras.GetString("jenis"));
                        // Dzikir also needs "tipe" to pick morning or evening. A missing value
                        // reaches the target as null, which gives the evening page.
                        amalan.PutExtra("tipe", Intent.Extras.GetString("tipe"));
                        StartActivity(amalan);
                    }
                    else if (key == "jenis" && value == "notif")
                    {
                        // Clicking the tab's view fires NavigationItemSelected, which loads the
                        // settings fragment as a user tap would.
                        View Topic = bottomNavigationView.FindViewById(Resource.Id.menu_pengaturan);
                        Topic.PerformClick();
                    }
                }
            }
        }

        private void BottomNavigation_NavigationItemSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            LoadFragment(e.Item.ItemId);
        }

        /// <summary>
        /// Maps a tab id to a title, a fragment and the ad visibility. An unknown id returns
        /// without touching the container. Replace swaps out whatever fragment the container held.
        /// </summary>
        private void LoadFragment(int id)
        {
            Android.Support.V4.App.Fragment fragment = null;
            switch (id)
            {
                case Resource.Id.menu_beranda:
                    Title = "Qur'an Guard";
                    fragment = FragmentBeranda.NewInstance();
                    adview.Visibility = ViewStates.Visible;
                    break;
                case Resource.Id.menu_pengaturan:
                    Title = "Pengaturan";
                    fragment = FragmentPengaturan.NewInstance();
                    adview.Visibility = ViewStates.Gone;
                    break;
                case Resource.Id.menu_bantuan:
                    Title = "Bantuan";
                    fragment = FragmentBantuan.NewInstance();
                    adview.Visibility = ViewStates.Gone;
                    break;
                case Resource.Id.menu_tentang:
                    Title = "Tentang";
                    fragment = FragmentTentang.NewInstance();
                    adview.Visibility = ViewStates.Gone;
                    break;
            }
            if (fragment == null)
                return;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container_Utama, fragment).Commit();
        }

        /// <summary>
        /// Records "tampil" = "ya" and "pertama" = "tidak" in "UserInfo", then starts Servis. From
        /// API 26 it uses StartForegroundService, which expects the service to enter the foreground
        /// promptly. Afterwards this activity finishes.
        /// </summary>
        void StartForegroundServiceComapt(Android.Content.Context context)
        {
            ISharedPreferences pref = global::Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor prefEditor = pref.Edit();
            prefEditor.PutString("tampil", "ya");
            prefEditor.PutString("pertama", "tidak");
            prefEditor.Apply();

            Intent intent = new Intent(context, typeof(Servis));

            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                context.StartForegroundService(intent);
            }
            else
            {
                context.StartService(intent);
            }
            Finish();
        }

        /// <summary>
        /// Whatever screen opens the overlay-permission request must use this same code for the
        /// result to be matched here.
        /// </summary>
        public static int ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE = 101;
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE)
            {
                // Checks the permission itself instead of trusting resultCode, since that settings
                // screen does not report a result.
                if (Android.Provider.Settings.CanDrawOverlays(this))
                {
                    StartForegroundServiceComapt(this);
                }
            }
        }

        /// <summary>
        /// Initializes the ads library with id_app, then loads one banner request into adview.
        /// </summary>
        private void tampil_iklan()
        {
            MobileAds.Initialize(this, id_app);

            AdRequest adRequest = new AdRequest.Builder().Build();
            adview.LoadAd(adRequest);
        }
    }
}
