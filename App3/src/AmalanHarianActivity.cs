/*
 * Shows one of two screens chosen by the "jenis" string extra: a daily hadith read from the local
 * database, or a morning or evening dzikir page. In the hadith branch the views are found and the
 * database is opened before Data runs, because Data writes the row into those views and fields.
 * The degree button's background is then picked from the text Data put on it. The id shown comes
 * from a counter in the "UserInfo" shared preferences, which is advanced on each open. The dzikir
 * branch only sets an Arabic font and hides the cards that do not belong to the chosen time of
 * day.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.Database.Sqlite;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using App3.DB;
using System.Collections.Generic;

namespace App3
{
    [Activity(Label = "AmalanHarianActivity")]
    public class AmalanHarianActivity : AppCompatActivity
    {
        /// <summary>
        /// Filled only by Data and read only by Data's display loop.
        /// </summary>
        List<Hadist> hadiths = new List<Hadist>();
        DBHelper2 db;
        /// <summary>
        /// Opened only in the hadith branch, so Data can only run after that branch has set it.
        /// </summary>
        SQLiteDatabase sqliteDB;

        /// <summary>
        /// Assigned only in the hadith branch and null in the dzikir branch. The derajat click
        /// handler reads hadist.Text for the dialog title.
        /// </summary>
        TextView hadist, kitab, teks, terjemahan;
        Button derajat;
        /// <summary>
        /// The dialog message shown when the degree button is clicked, copied by Data from the
        /// row's menurut column. It stays null when no row was loaded.
        /// </summary>
        string menurut;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetHomeButtonEnabled(true);

            // Any value other than "hadist" or "dzikir", including null, sets no layout and wires
            // nothing, so the screen stays empty.
            string jenis = Intent.GetStringExtra("jenis");
            // Read only by the dzikir branch: "pagi" gives the morning page, and any other value,
            // including null, gives the evening page.
            string tipe = Intent.GetStringExtra("tipe");

            if (jenis == "hadist")
            {
                // The layout must be set before the FindViewById calls below, since they search
                // the current content view.
                SetContentView(Resource.Layout.activity_amalan_harian);

                Title = "Hadist Harian";

                hadist = FindViewById<TextView>(Resource.Id.text_hadistcommbtn);
                kitab = FindViewById<TextView>(Resource.Id.text_hadistcomkitab);
                teks = FindViewById<TextView>(Resource.Id.text_ayatkursi);
                terjemahan = FindViewById<TextView>(Resource.Id.text_ayatkursiterjemah);
                derajat = FindViewById<Button>(Resource.Id.btn_derajat);

                // Only the Arabic text view gets this font. The dzikir page uses a different font
                // file.
                Typeface fontsAR = Typeface.CreateFromAsset(Assets, "fonts/hafs.ttf");
                teks.SetTypeface(fontsAR, TypefaceStyle.Normal);

                db = new DBHelper2(this);
                // Must be opened before Data, which queries through sqliteDB.
                sqliteDB = db.WritableDatabase;
                // The same application-wide "UserInfo" file that UtamaActivity writes to.
                ISharedPreferences pref = global::Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                ISharedPreferencesEditor prefEditor = pref.Edit();
                // "hadist" holds the id of the next hadith to show, starting at 1. It goes up by
                // one on every open, so the first open shows id 1 and stores 2. Once the id passes
                // the last row, the query returns nothing and the sequence starts again at 1.
                int number = pref.GetInt("hadist", 1);
                Data(number);
                // Worked case: the stored value is 8 but the table has no row with id 8. Data(8)
                // adds nothing, so number resets to 1, Data(1) fills the views, and 2 is stored. A
                // gap anywhere in the ids also restarts at 1. When number is already 1 and that
                // row is missing, no retry happens: the views keep their layout text and 2 is
                // stored.
                if (hadiths.Count == 0 && number > 1)
                {
                    number = 1;
                    Data(number);
                }
                // One past the id actually shown, so the next open moves on. Apply writes
                // asynchronously.
                prefEditor.PutInt("hadist", number + 1);
                prefEditor.Apply();

                // Compares the exact, case-sensitive text Data just set, so this must come after
                // Data. Any other degree, or no row found, keeps the layout's default background.
                if (derajat.Text == "Shahih")
                {
                    derajat.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(this, Resource.Drawable.Shahih);
                }
                else if (derajat.Text == "Hasan Shahih")
                {
                    derajat.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(this, Resource.Drawable.HasanShahih);
                }
                else if (derajat.Text == "Hasan")
                {
                    derajat.Background = Android.Support.V4.Content.ContextCompat.GetDrawable(this, Resource.Drawable.Hasan);
                }

                // The dialog reuses the narrator line as its title and shows the stored menurut
                // text as its body.
                derajat.Click += (e, i) =>
                {
                    Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(this);
                    alert.SetTitle(hadist.Text);
                    alert.SetMessage(menurut);
                    alert.SetPositiveButton("Tutup", (senderAlert, args) =>
                    {
                        alert.Dispose();
                    });
                    Dialog dialog = alert.Create();
                    dialog.Show();
                };

                LinearLayout sembunyi_ar = FindViewById<LinearLayout>(Resource.Id.layt_sembunyi_ar);
                TextView teks_sembunyi = FindViewById<TextView>(Resource.Id.text_tulisan_sembunyi);
                ImageView expand_less = FindViewById<ImageView>(Resource.Id.img_sembunyi);

                // Assigning replaces the view's existing paint flags rather than adding underline
                // to them.
                teks_sembunyi.PaintFlags = PaintFlags.UnderlineText;
                // Uses teks.IsShown as the current state and flips it. The label and the arrow
                // icon are swapped to match, so each tap toggles between hidden and shown.
                sembunyi_ar.Click += (e, i) =>
                {
                    if (teks.IsShown)
                    {
                        teks.Visibility = ViewStates.Gone;
                        teks_sembunyi.Text = "Tampilkan teks arab";
                        expand_less.SetImageResource(Resource.Mipmap.menu_panah_bawah);
                    }
                    else
                    {
                        teks.Visibility = ViewStates.Visible;
                        teks_sembunyi.Text = "Sembunyikan teks arab";
                        expand_less.SetImageResource(Resource.Mipmap.menu_panah_atas);
                    }
                };
            }
            else if (jenis == "dzikir")
            {
                // The page is laid out for both times of day, and the branches below hide the
                // parts that do not apply.
                SetContentView(Resource.Layout.activity_dzikir);

                Title = "Dzikir Pagi Petang";

                TextView ayat_kursi = FindViewById<TextView>(Resource.Id.text_ayatkursi);
                TextView ar1_1 = FindViewById<TextView>(Resource.Id.text_ar1_1);
                TextView ar1_2 = FindViewById<TextView>(Resource.Id.text_ar1_2);
                TextView ar1_3 = FindViewById<TextView>(Resource.Id.text_ar1_3);
                TextView ar2 = FindViewById<TextView>(Resource.Id.text_ar2);
                TextView ar3_1 = FindViewById<TextView>(Resource.Id.text_ar3_1);
                TextView ar3_2 = FindViewById<TextView>(Resource.Id.text_ar3_2);
                TextView ar4 = FindViewById<TextView>(Resource.Id.text_ar4);
                TextView ar5 = FindViewById<TextView>(Resource.Id.text_ar5);
                TextView ar6 = FindViewById<TextView>(Resource.Id.text_ar6);
                TextView ar7_1 = FindViewById<TextView>(Resource.Id.text_ar7_1);
                TextView ar7_2 = FindViewById<TextView>(Resource.Id.text_ar7_2);
                TextView ar8 = FindViewById<TextView>(Resource.Id.text_ar8);
                TextView ar9 = FindViewById<TextView>(Resource.Id.text_ar9);
                TextView ar10 = FindViewById<TextView>(Resource.Id.text_ar10);
                TextView ar11 = FindViewById<TextView>(Resource.Id.text_ar11);
                TextView ar12 = FindViewById<TextView>(Resource.Id.text_ar12);
                TextView ar13 = FindViewById<TextView>(Resource.Id.text_ar13);
                TextView ar14 = FindViewById<TextView>(Resource.Id.text_ar14);
                TextView ar15 = FindViewById<TextView>(Resource.Id.text_ar15_1);
                TextView ar16 = FindViewById<TextView>(Resource.Id.text_ar16);
                TextView ar17 = FindViewById<TextView>(Resource.Id.text_ar17);
                TextView ar18 = FindViewById<TextView>(Resource.Id.text_ar18_1);
                TextView ar19 = FindViewById<TextView>(Resource.Id.text_ar19_1);
                // The ayat kursi text and every numbered Arabic view use this font whether the
                // page is morning or evening.
                Typeface fontsAR = Typeface.CreateFromAsset(Assets, "fonts/me_quran_tanzil.ttf");
                ayat_kursi.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar1_1.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar1_2.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar1_3.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar2.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar3_1.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar3_2.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar4.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar5.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar6.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar7_1.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar7_2.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar8.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar9.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar10.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar11.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar12.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar13.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar14.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar15.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar16.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar17.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar18.SetTypeface(fontsAR, TypefaceStyle.Normal);
                ar19.SetTypeface(fontsAR, TypefaceStyle.Normal);

                // Morning hides two verse texts and the evening card. The else branch hides the
                // ayat kursi heading and description, four cards, a button and two texts. The ayat
                // kursi Arabic text itself stays visible in both cases.
                if (tipe == "pagi")
                {
                    TextView dua_arah_matahari = FindViewById<TextView>(Resource.Id.text_ayatduaarah);
                    TextView arah_matahari = FindViewById<TextView>(Resource.Id.text_ayatarah);

                    dua_arah_matahari.Visibility = ViewStates.Gone;
                    arah_matahari.Visibility = ViewStates.Gone;

                    CardView petang = FindViewById<CardView>(Resource.Id.card_petang);
                    petang.Visibility = ViewStates.Gone;
                }
                else
                {
                    TextView ayat_kursi_text = FindViewById<TextView>(Resource.Id.text_ayatkursi_text);
                    TextView ayat_kursi_desk = FindViewById<TextView>(Resource.Id.text_ayatkursi_desk);
                    ayat_kursi_text.Visibility = ViewStates.Gone;
                    ayat_kursi_desk.Visibility = ViewStates.Gone;

                    CardView arah = FindViewById<CardView>(Resource.Id.card_arah);
                    CardView laut = FindViewById<CardView>(Resource.Id.card_laut);
                    CardView matahari = FindViewById<CardView>(Resource.Id.card_matahari);
                    CardView surat = FindViewById<CardView>(Resource.Id.card_surat);
                    arah.Visibility = ViewStates.Gone;
                    laut.Visibility = ViewStates.Gone;
                    matahari.Visibility = ViewStates.Gone;
                    surat.Visibility = ViewStates.Gone;

                    Button ayat_matahari_beredar = FindViewById<Button>(Resource.Id.btn_ayat_beredar);
                    TextView matahari_text = FindViewById<TextView>(Resource.Id.text_ayat_beredar);
                    TextView arah_text = FindViewById<TextView>(Resource.Id.text_ayatarah);
                    ayat_matahari_beredar.Visibility = ViewStates.Gone;
                    matahari_text.Visibility = ViewStates.Gone;
                    arah_text.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Runs a parameterized query for one id and turns each matching row into a Hadist added to
        /// the list. It then writes every list entry into the views. It depends on sqliteDB and the
        /// view fields from OnCreate's hadith branch. With no matching row nothing is added, and
        /// the views keep whatever they showed.
        /// </summary>
        private void Data(int id)
        {
            // The id is bound as a selection argument instead of being joined into the SQL text.
            ICursor cursor = sqliteDB.RawQuery("select riwayat, nomor, kitab, derajat, menurut, teks, terjemahan from hadist where id=?", new string[] { id.ToString() });
            if (cursor.Count > 0)
            {
                cursor.MoveToFirst();
                do
                {
                    Hadist hadith = new Hadist();
                    hadith.Riwayat = cursor.GetString(cursor.GetColumnIndex("riwayat"));
                    // Read as an int and later joined into the narrator line. For example, riwayat
                    // "A" with nomor 12 shows "HR: A - 12".
                    hadith.Nomor = cursor.GetInt(cursor.GetColumnIndex("nomor"));
                    hadith.Kitab = cursor.GetString(cursor.GetColumnIndex("kitab"));
                    hadith.Derajat = cursor.GetString(cursor.GetColumnIndex("derajat"));
                    hadith.Menurut = cursor.GetString(cursor.GetColumnIndex("menurut"));
                    hadith.Teks = cursor.GetString(cursor.GetColumnIndex("teks"));
                    hadith.Terjemahan = cursor.GetString(cursor.GetColumnIndex("terjemahan"));

                    hadiths.Add(hadith);
                } while (cursor.MoveToNext());
                // The cursor is closed inside the branch, after the last row has been read.
                cursor.Close();
            }
            // hadiths is a field that is never cleared, so a second call would append to it. Each
            // pass overwrites the same views, which means the last entry added is what shows.
            foreach (var hadith in hadiths)
            {
                hadist.Text = "HR: " + hadith.Riwayat + " - " + hadith.Nomor;
                // This text is what OnCreate compares to choose the button background.
                derajat.Text = hadith.Derajat;
                menurut = hadith.Menurut;
                kitab.Text = "Kitab: " + hadith.Kitab;
                teks.Text = hadith.Teks;
                terjemahan.Text = hadith.Terjemahan;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            // The Up arrow enabled in OnCreate arrives as Android's Home id. It closes this
            // screen, and any other item goes to the base handler.
            if (id == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
