/*
 * Help screen that shows the device's manufacturer, model and Android release, and offers two
 * actions. On Xiaomi phones outside the "Mi A" line, an extra button opens a warning dialog that
 * leads into the MIUI autostart settings screen. The report button packs the device details into a
 * Bundle and shows ReportFragment as a dialog, which reads those keys back when it builds the
 * feedback email. The fragment keeps no state between calls.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Connectivity;

namespace App3.Fragments
{
    public class FragmentBantuan : Android.Support.V4.App.Fragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public static FragmentBantuan NewInstance()
        {
            // An empty Bundle is attached so Arguments is never null for code that reads it later.
            var fragment = new FragmentBantuan { Arguments = new Bundle() };
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_bantuan_layout, container, false);

            TextView merk = view.FindViewById<TextView>(Resource.Id.devMerk);
            TextView model = view.FindViewById<TextView>(Resource.Id.devModel);
            TextView android = view.FindViewById<TextView>(Resource.Id.devVersion);
            Button btn_auto = view.FindViewById<Button>(Resource.Id.btnAuto);
            Button btn_lapor = view.FindViewById<Button>(Resource.Id.btnLapor);

            // Hidden by default and made visible only when the Xiaomi check below passes.
            btn_auto.Visibility = ViewStates.Gone;
            merk.Text = Android.OS.Build.Manufacturer;
            model.Text = Android.OS.Build.Model;
            android.Text = "Android " + Android.OS.Build.VERSION.Release;

            string manufacturer = Android.OS.Build.Manufacturer.ToLower();

            // Both values are lowercased before comparing. Manufacturer "Xiaomi" with model "Redmi
            // Note 5" shows the button, while model "Mi A2" contains "mi a" and keeps it hidden.
            if ("xiaomi".Equals(manufacturer) && !Android.OS.Build.Model.ToLower().Contains("mi a"))
            {
                btn_auto.Visibility = Android.Views.ViewStates.Visible;

                btn_auto.Click += (e, i) =>
                {
                    //Peringatan jika hp merek XIAOMI
                    AlertDialog.Builder alert = new AlertDialog.Builder(Context);
                    alert.SetTitle("Peringatan!");
                    alert.SetMessage("Aktifkan 'mulai otomatis' pada telepon Xiaomi anda untuk aplikasi ini");
                    alert.SetPositiveButton("Lanjut", (senderAlert, args) =>
                    {
                        Intent intent = new Intent();
                        // Targets the autostart activity by explicit package and class name, so
                        // this only resolves where that MIUI security app is installed.
                        intent.SetComponent(new ComponentName("com.miui.securitycenter", "com.miui.permcenter.autostart.AutoStartManagementActivity"));
                        StartActivity(intent);
                    });
                    Dialog d = alert.Create();
                    d.Show();
                };
            }

            btn_lapor.Click += (e, i) =>
            {
                Bundle b = new Bundle();
                b.PutString("merek", Android.OS.Build.Manufacturer);
                b.PutString("tipe", Android.OS.Build.Model);
                // The value starts with ", Android: " because ReportFragment appends it directly
                // after the model with no separator. For example, tipe "Redmi 5" and release "8.1"
                // give "Tipe: Redmi 5, Android: 8.1".
                b.PutString("versi", ", Android: " + Android.OS.Build.VERSION.Release);

                Android.Support.V4.App.FragmentTransaction ft = FragmentManager.BeginTransaction();

                // Any dialog already shown under the same tag is removed in this transaction, so
                // repeated taps leave one report dialog and not a stack of them.
                Android.Support.V4.App.Fragment prev = FragmentManager.FindFragmentByTag("report fragment");
                if (prev != null)
                {
                    ft.Remove(prev);
                }
                // Putting the transaction on the back stack lets the Back key dismiss the dialog
                // and return to this screen.
                ft.AddToBackStack(null);

                var frag = new ReportFragment();
                frag.Arguments = b;
                // DialogFragment.Show commits the transaction itself, so no separate Commit call
                // is needed.
                frag.Show(ft, "report fragment");
            };

            return view;
        }
    }
}
