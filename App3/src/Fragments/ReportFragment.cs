/*
 * Dialog that collects a problem report and hands it to Gmail as a pre-filled email. The caller
 * supplies "merek", "tipe" and "versi" in Arguments, as FragmentBantuan does. On Send, Lapor
 * validates the input, checks connectivity, picks the topic and starts the send intent, then
 * dismisses itself.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Plugin.Connectivity;

namespace App3.Fragments
{
    public class ReportFragment : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Factory that attaches the caller's Bundle. FragmentBantuan builds the fragment directly
        /// and sets Arguments, which has the same effect.
        /// </summary>
        public static ReportFragment NewInstance(Bundle bundle)
        {
            ReportFragment fragment = new ReportFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.report_layout, container, false);
            Button btn_lapor = view.FindViewById<Button>(Resource.Id.btnKirim);

            btn_lapor.Click += Lapor;

            return view;
        }

        /// <summary>
        /// Reads the radio group and text box from View at click time, so it reflects whatever the
        /// user entered just before tapping Send.
        /// </summary>
        private void Lapor(object sender, EventArgs e)
        {
            RadioGroup rg = View.FindViewById<RadioGroup>(Resource.Id.radioGroup1);
            EditText txt = View.FindViewById<EditText>(Resource.Id.txtTopik);

            int idrb = rg.CheckedRadioButtonId;
            // With nothing checked the id is -1 and rb is null. That path is only reached when the
            // text box is non-empty, because of the guard below, so rb is dereferenced only when a
            // button is checked.
            RadioButton rb = View.FindViewById<RadioButton>(idrb);
            // Returns early only when both inputs are empty. A checked option or typed text on its
            // own is enough to proceed.
            if (rg.CheckedRadioButtonId == -1 && txt.Text == "")
            {
                Toast.MakeText(Activity, "Silahkan Input Jenis Masalah", ToastLength.Short).Show();
                return;
            }
            // When offline, only a toast is shown and the dialog stays open, so the user can retry
            // without re-entering the topic.
            if (!CrossConnectivity.Current.IsConnected)
            {
                Toast.MakeText(Activity, "Tidak Ada Koneksi Internet", ToastLength.Short).Show();
            }
            else
            {
                var merek = Arguments.GetString("merek");
                var tipe = Arguments.GetString("tipe");
                var versi = Arguments.GetString("versi");
                var topik =string.Empty;
                // Typed text takes priority over the selected option. rb.Text is used only when
                // the box is empty.
                if (txt.Text == "")
                {
                    topik = rb.Text;
                }
                else
                {
                    topik = txt.Text;
                }

                Intent u = new Intent(Intent.ActionSend);
                // Restricting the intent to the Gmail package skips the chooser, so the send only
                // resolves where Gmail is installed.
                u.SetPackage("com.google.android.gm");
                u.PutExtra(Intent.ExtraEmail, new String[] { "feedback@support.example" });
                u.PutExtra(Intent.ExtraSubject, "Umpan Balik Quran Quard");
                // For example, merek "Xiaomi", tipe "Redmi 5", versi ", Android: 8.1" and topic
                // "Crash" give "Merek: Xiaomi, Tipe: Redmi 5, Android: 8.1, Masalah: Crash".
                u.PutExtra(Intent.ExtraText, "Merek: " + merek + ", Tipe: " + tipe + versi + ", Masalah: " + topik);
                u.SetType("message/rfc822");
                StartActivity(u);
                // The dialog closes right after the email app is launched. The report is not kept
                // anywhere else.
                Dismiss();
            }
        }
    }
}
