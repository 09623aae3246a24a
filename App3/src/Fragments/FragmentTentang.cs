/*
 * About screen with two text buttons. One shares a fixed promotional message with a store link
 * through the system chooser. The other opens this app's store listing, first through the market:
 * scheme and then, if no app handles that, through the web URL built from the runtime package
 * name. There is no state, and each click builds and starts its own intent.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using App3.Plugins;

namespace App3.Fragments
{
    public class FragmentTentang : Android.Support.V4.App.Fragment
    {

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public static FragmentTentang NewInstance()
        {
            var fragment = new FragmentTentang { Arguments = new Bundle() };
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_tentang_layout, container, false);
            TextView btn_bagikan = view.FindViewById<TextView>(Resource.Id.btnBagikan);
            TextView btn_nilai = view.FindViewById<TextView>(Resource.Id.btnNilai);

            btn_bagikan.Click += (e, i) =>
            {
                Intent sendIntent = new Intent();
                sendIntent.SetAction(Intent.ActionSend);
                // The asterisks wrap the tagline so that chat apps which treat *text* as bold
                // render it emphasized.
                sendIntent.PutExtra(Intent.ExtraText, "Assalamu alaikum. download app 'Qur'an Guard' " +
                    "*menampilkan ayat Al-Qur'an dan terjemahan tiap kali mengaktifkan smartphone.*"
                    + "\n\nhttps://play.google.com/store/apps/details?id=com.quran.guard");
                sendIntent.SetType("text/plain");
                // CreateChooser makes the system show the app picker on every share instead of
                // reusing a remembered default target.
                StartActivity(Intent.CreateChooser(sendIntent, "Sebarkan"));
            };
            btn_nilai.Click += (e, i) =>
            {
                Intent viewIntent;
                // The market: URI only resolves when a store app is installed. Otherwise
                // StartActivity throws ActivityNotFoundException, and the catch opens the same
                // listing over http in a browser.
                try
                {
                    //Buka Play Store
                    viewIntent = new Intent("android.intent.action.VIEW", Android.Net.Uri.Parse("market://details?id=" + Context.PackageName));
                    viewIntent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(viewIntent);
                }
                catch (ActivityNotFoundException)
                {
                    //Buka link browser
                    viewIntent = new Intent("android.intent.action.VIEW", Android.Net.Uri.Parse("http://play.google.com/store/apps/details?id=" + Context.PackageName));
                    // The fallback uses Context.PackageName like the first attempt, so both point
                    // at the listing of whatever package is actually running.
                    viewIntent.AddFlags(ActivityFlags.NewTask);
                    StartActivity(viewIntent);
                }

            };

            return view;
        }
    }
}
