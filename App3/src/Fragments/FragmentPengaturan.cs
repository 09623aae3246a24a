/*
 * Shows and edits the app's reading settings, loaded from the private "UserInfo" shared
 * preferences when the view is built and written back only when the save button passes its checks.
 * OnCreateView reads each stored value, fills the widgets and attaches handlers that change fields
 * or captured locals in memory; no preference is written until save. The reciter spinner,
 * font-size preview, time labels and checkboxes each keep a value that the save handler later
 * reads. The two time labels round-trip through a TimePickerFragment that calls back OnTimeSet. A
 * reset link deletes the Firebase instance ID when online and reschedules four daily broadcasts to
 * ReceiverAmalan through AlarmManager.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using System;
using Firebase.Iid;
using Android.Graphics;
using Android.Media;
using App3.Handler;
using System.Threading.Tasks;
using Plugin.Connectivity;
using Java.Util;
using App3.Receivers;

namespace App3.Fragments
{
    /// <summary>
    /// Implements TimePickerDialog.IOnTimeSetListener so that it can be handed to
    /// TimePickerFragment and receive the chosen time in OnTimeSet.
    /// </summary>
    public class FragmentPengaturan : Android.Support.V4.App.Fragment, TimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// mulai and selesai are the start and end time labels; their text is only ever set by
        /// UpdateDisplay and UpdateDisplay2, in "HH:MM" form.
        /// </summary>
        TextView mulai, selesai;
        Spinner combo_pembaca;
        /// <summary>
        /// waktu and waktu2 hold the start and end times as HHMM integers (07:05 becomes 705), so
        /// the save handler can compare them in one step; pickerTarget is 0 for the start label and
        /// 1 for the end label.
        /// </summary>
        int ukuran, target_setting, target, pickerTarget, waktu, waktu2;
        /// <summary>
        /// Hour and minute strings split back out of the label text; the picker handlers and the
        /// save handler read these rather than the integers.
        /// </summary>
        string[] splitayat, splitayat2;
        /// <summary>
        /// pembaca holds the stored reciter code until Nama_Pembaca turns it into the display name;
        /// p holds the code of the entry chosen in the spinner and is what gets saved.
        /// </summary>
        string tampilmode, pembaca, p;
        /// <summary>
        /// A new instance replaces this one each time a sample starts, and the double-tap handler
        /// checks IsPlaying on whichever instance is current.
        /// </summary>
        MediaPlayer player;
        CheckBox auto_skip;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This fragment adds no items to the options menu.
            HasOptionsMenu = false;
        }

        public static FragmentPengaturan NewInstance()
        {
            // Arguments is an empty Bundle; nothing is passed in.
            var frag4 = new FragmentPengaturan { Arguments = new Bundle() };
            return frag4;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.activity_pengaturan, container, false);

            // The editor created here is captured by the save handler below, so every write from
            // this screen goes through it.
            ISharedPreferences prefs = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor prefEditor = prefs.Edit();
            // Each read supplies the value used on first run: reciter "ar.alafasy", size 28,
            // target 7, mode "selalu", a 00:01 to 23:59 window, skip "tidak" and translation "ya".
            pembaca = prefs.GetString("pembaca", "ar.alafasy");
            ukuran = prefs.GetInt("ukuran", 28);
            target_setting = prefs.GetInt("target_setting", 7);
            target = prefs.GetInt("target", 7);
            tampilmode = prefs.GetString("tampilmode", "selalu");
            int jammulai = prefs.GetInt("jammulai", 0);
            int menitmulai = prefs.GetInt("menitmulai", 1);
            int jamselesai = prefs.GetInt("jamselesai", 23);
            int menitselesai = prefs.GetInt("menitselesai", 59);
            string skip = prefs.GetString("skip", "tidak");
            string terje = prefs.GetString("terjemahan", "ya");

            combo_pembaca = view.FindViewById<Spinner>(Resource.Id.spipemb);
            mulai = view.FindViewById<TextView>(Resource.Id.mulai);
            selesai = view.FindViewById<TextView>(Resource.Id.selesai);

            // The handler is attached before the adapter and selection are set, so selections made
            // through the adapter, including the initial one, can reach Combopembaca_ItemSelected,
            // which fills p.
            combo_pembaca.ItemSelected += Combopembaca_ItemSelected;
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(Context, Resource.Array.pembaca, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            combo_pembaca.Adapter = adapter;
            // Turns the stored code into its display name in pembaca, which GetPosition then looks
            // up: stored "ar.husary" becomes "Husary", the spinner selects that entry, and its
            // selection event maps it back to p = "ar.husary".
            Nama_Pembaca(pembaca);
            combo_pembaca.SetSelection(adapter.GetPosition(pembaca));

            TextView txtukuran = view.FindViewById<TextView>(Resource.Id.txtukuran);
            Button btnmin = view.FindViewById<Button>(Resource.Id.btnmin);
            Button btnplus = view.FindViewById<Button>(Resource.Id.btnplus);
            EditText txttarget = view.FindViewById<EditText>(Resource.Id.txttarget);

            //SIZE FONT
            var typeface = Typeface.CreateFromAsset(Context.Assets, "fonts/hafs.ttf");
            // txtukuran previews the chosen size in the bundled font; its TextSize follows ukuran
            // directly.
            txtukuran.SetTypeface(typeface, TypefaceStyle.Normal);
            txtukuran.TextSize = ukuran;
            // The minus and plus buttons change ukuran by one per click and refresh the preview;
            // the value is stored only when save succeeds.
            btnmin.Click += delegate
            {
                ukuran = ukuran - 1;
                txtukuran.TextSize = ukuran;
            };
            btnplus.Click += delegate
            {
                ukuran = ukuran + 1;
                txtukuran.TextSize = ukuran;
            };

            // An idle player exists from the start so the first double tap can query IsPlaying
            // before any stream has been opened.
            player = new MediaPlayer();

            // GestureListener2 returns true from OnDown, which keeps the detector tracking the
            // touch so a second tap can be recognised as a double tap.
            GestureDetector _gestureDetector = new GestureDetector(Context, new GestureListener2());
            _gestureDetector.DoubleTap += async delegate
            {
                // The sample streams over the network, so without a connection only a toast is
                // shown.
                var isConnected = CrossConnectivity.Current.IsConnected;
                if (isConnected == false)
                {
                    Toast.MakeText(Context, "Tidak Ada Koneksi Internet", ToastLength.Short).Show();
                }
                else
                {
                    // A double tap toggles: it stops a playing sample, otherwise it starts a fresh
                    // one.
                    if (player.IsPlaying)
                    {
                        player.Stop();
                    }
                    else
                    {
                        // The URL is built from p, so the sample uses the reciter currently
                        // selected in the spinner, not the one last saved.
                        var nomer = String.Concat("ayah/", p, "/262");
                        string url = "http://cdn.alquran.cloud/media/audio/" + nomer + "/high";
                        player = new MediaPlayer();
                        await player.SetDataSourceAsync(Context, Android.Net.Uri.Parse(url));
                        // PrepareAsync buffers the remote stream off the UI thread; playback starts once prepared.
                        player.Prepared += (s, ev) => ((MediaPlayer)s).Start();
                        player.PrepareAsync();
                    }
                }
            };
            // Only touches on the size preview feed the detector, so double tapping anywhere else
            // plays nothing.
            txtukuran.Touch += (sender, e) => _gestureDetector.OnTouchEvent(e.Event);

            //JUMLAH AYAT PERHARI
            txttarget.Text = target_setting.ToString();
            // Checked only when the keyboard's Done action fires: an empty entry or a value below
            // 3 is replaced with 3, so typing 2 leaves 3 in the field. Handled stays false in both
            // branches so the default handling of the key still runs.
            txttarget.EditorAction += delegate(object sender, TextView.EditorActionEventArgs e)
            {
                if (e.ActionId == Android.Views.InputMethods.ImeAction.Done)
                {
                    if(txttarget.Text == "" || Java.Lang.Integer.ParseInt(txttarget.Text) < 3)
                    {
                        txttarget.Text = 3.ToString();
                        Toast.MakeText(Context, "Minimum 3 ayat perhari", ToastLength.Short).Show();
                    }
                    e.Handled = false;
                }
                else
                {
                    e.Handled = false;
                }
            };

            //MODE TAMPILKAN
            RadioButton rd_selalu = view.FindViewById<RadioButton>(Resource.Id.radioSelalu);
            RadioButton rd_tertentu = view.FindViewById<RadioButton>(Resource.Id.radioTertentu);
            RadioButton rd_sibuk = view.FindViewById<RadioButton>(Resource.Id.radioSibuk);
            RelativeLayout rl_waktu = view.FindViewById<RelativeLayout>(Resource.Id.rl_waktu);
            LinearLayout Linear_note = view.FindViewById<LinearLayout>(Resource.Id.linearnote);
            auto_skip = view.FindViewById<CheckBox>(Resource.Id.skip);

            // Restores the saved mode: the time window row is shown only for "tertentu", the note
            // only for "sibuk", and the auto-skip box is enabled only for "selalu". Any other
            // stored value checks no radio button and leaves the layout's own visibility.
            switch (tampilmode)
            {
                case "selalu":
                    rd_selalu.Checked = true;
                    rl_waktu.Visibility = ViewStates.Gone;
                    Linear_note.Visibility = ViewStates.Gone;
                    auto_skip.Enabled = true;
                    break;
                case "tertentu":
                    rd_tertentu.Checked = true;
                    rl_waktu.Visibility = ViewStates.Visible;
                    Linear_note.Visibility = ViewStates.Gone;
                    auto_skip.Enabled = false;
                    break;
                case "sibuk":
                    rd_sibuk.Checked = true;
                    rl_waktu.Visibility = ViewStates.Gone;
                    Linear_note.Visibility = ViewStates.Visible;
                    auto_skip.Enabled = false;
                    break;
            }

            // Switching back to "selalu" re-enables auto-skip and takes skip from the box's
            // current state, replacing the "tidak" the other two modes force.
            rd_selalu.Click += delegate
            {
                rl_waktu.Visibility = ViewStates.Gone;
                Linear_note.Visibility = ViewStates.Gone;
                auto_skip.Enabled = true;
                tampilmode = "selalu";
                skip = auto_skip.Checked ? "ya" : "tidak";
            };
            // Auto-skip is disabled in this mode, so skip is forced to "tidak".
            rd_tertentu.Click += delegate
            {
                rl_waktu.Visibility = ViewStates.Visible;
                Linear_note.Visibility = ViewStates.Gone;
                auto_skip.Enabled = false;
                tampilmode = "tertentu";
                skip = "tidak";
            };
            // Same as the "tertentu" handler except the note is shown instead of the time window.
            rd_sibuk.Click += delegate
            {
                rl_waktu.Visibility = ViewStates.Gone;
                Linear_note.Visibility = ViewStates.Visible;
                auto_skip.Enabled = false;
                tampilmode = "sibuk";
                skip = "tidak";
            };

            // Seeds the labels, waktu, waktu2 and the split arrays from the stored times; the
            // click handlers below and the save handler read splitayat and splitayat2, so these
            // calls have to run before any of them.
            UpdateDisplay(jammulai, menitmulai);
            UpdateDisplay2(jamselesai, menitselesai);

            // pickerTarget records which label opened the picker, so OnTimeSet writes to the right
            // field. It is set after Show, but the callback only runs once the user confirms.
            mulai.Click += delegate
            {
                // The picker opens at the time currently shown on the label, taken from its split
                // strings.
                ShowTimePickerDialog(Convert.ToInt32(splitayat[0]), Convert.ToInt32(splitayat[1]));
                pickerTarget = 0;
            };

            selesai.Click += delegate
            {
                ShowTimePickerDialog(Convert.ToInt32(splitayat2[0]), Convert.ToInt32(splitayat2[1]));
                pickerTarget = 1;
            };

            CheckBox terjemahan = view.FindViewById<CheckBox>(Resource.Id.terjemahan);
            // A stored value other than "ya" or "tidak" leaves the box as the layout sets it, and
            // terje keeps that value until the box is clicked.
            switch (terje)
            {
                case "ya":
                    terje = "ya";
                    terjemahan.Checked = true;
                    break;
                case "tidak":
                    terje = "tidak";
                    terjemahan.Checked = false;
                    break;
            }
            terjemahan.Click += delegate (object o, EventArgs e)
            {
                if (terjemahan.Checked == true)
                {
                    terje = "ya";
                }
                else
                {
                    terje = "tidak";
                }
            };

            // Runs after the mode switch, so in "tertentu" or "sibuk" the disabled box still shows
            // the stored choice, and skip keeps it until a mode button is clicked.
            switch (skip)
            {
                case "ya":
                    skip = "ya";
                    auto_skip.Checked = true;
                    break;
                case "tidak":
                    skip = "tidak";
                    auto_skip.Checked = false;
                    break;
            }
            auto_skip.Click += delegate (object o, EventArgs e)
            {
                if (auto_skip.Checked == true)
                {
                    skip = "ya";
                }
                else
                {
                    skip = "tidak";
                }
            };

            //RESET TOKEN NOTIFIKASI
            TextView rstnotifikasi = view.FindViewById<TextView>(Resource.Id.Link_ResetNotifikasi);
            // Asks for confirmation first; only the positive button does any work.
            rstnotifikasi.Click += delegate
            {
                Android.Support.V7.App.AlertDialog.Builder alert = new Android.Support.V7.App.AlertDialog.Builder(Context);
                alert.SetMessage("Anda tidak menerima lagi notifikasi, atur ulang notifikasi?");
                alert.SetPositiveButton("Ya", (senderAlert, args) =>
                {
                    var isConnected = CrossConnectivity.Current.IsConnected;
                    if (isConnected == true)
                    {
                        // Deleting the instance ID is a blocking network call, so it runs on a
                        // thread-pool thread; the log line records only whether a token is present
                        // afterwards.
                        Task.Run(() =>
                        {
                            var instanceId = FirebaseInstanceId.Instance;
                            instanceId.DeleteInstanceId();
                            Android.Util.Log.Debug("TAG", "InstanceID token received: " + !string.IsNullOrEmpty(instanceId.Token));
                        });
                    }
                    // These four calls run whether or not the device is online, and right after
                    // Task.Run is started, without waiting for it.
                    dzikir_pagi();
                    dzikir_petang();
                    hadist_pagi();
                    hadist_malam();
                    alert.Dispose();
                    Toast.MakeText(Context, "Berhasil", ToastLength.Short).Show();
                });
                alert.SetNegativeButton("Tidak", (senderAlert, args) =>
                {
                    alert.Dispose();
                });
                Dialog dialog = alert.Create();
                dialog.Show();
            };

            Button savepref = view.FindViewById<Button>(Resource.Id.savepref);
            //SAVE & UPDATE & CHECK
            savepref.Click += delegate
            {
                LinearLayout layout = view.FindViewById<LinearLayout>(Resource.Id.lLayoutBot);
                // Times compare as HHMM integers: 08:30 to 17:00 gives 830 < 1700 and passes,
                // while equal times or a window crossing midnight, such as 22:00 to 06:00 (2200 >=
                // 600), are rejected.
                if (waktu >= waktu2)
                {
                    Snackbar.Make(layout, "Waktu Tidak Valid", Snackbar.LengthShort).SetAction("OK", v => { }).Show();
                }
                else
                {
                    // The target rule is checked again here because the Done-key check runs only
                    // if the user pressed Done.
                    if (txttarget.Text == "" || Java.Lang.Integer.ParseInt(txttarget.Text) < 3)
                    {
                        txttarget.Focusable = true;
                        Toast.MakeText(Context, "Minimum 3 ayat perhari", ToastLength.Short).Show();
                    }
                    else
                    {
                        // All values go into one editor and one Apply, which stores them as a
                        // single batch and writes to disk asynchronously.
                        prefEditor.PutInt("ukuran", ukuran);
                        prefEditor.PutString("pembaca", p);
                        prefEditor.PutString("tampilmode", tampilmode);
                        // target_setting and target both receive the entered number.
                        prefEditor.PutInt("target_setting", Convert.ToInt32(txttarget.Text));
                        prefEditor.PutInt("target", Convert.ToInt32(txttarget.Text));
                        // Hours and minutes come from the split label strings, so "07" is stored
                        // as 7.
                        prefEditor.PutInt("jammulai", Convert.ToInt32(splitayat[0]));
                        prefEditor.PutInt("menitmulai", Convert.ToInt32(splitayat[1]));
                        prefEditor.PutInt("jamselesai", Convert.ToInt32(splitayat2[0]));
                        prefEditor.PutInt("menitselesai", Convert.ToInt32(splitayat2[1]));
                        prefEditor.PutString("terjemahan", terje);
                        // skip is stored as whichever value the mode and checkbox handlers last
                        // set.
                        prefEditor.PutString("skip", skip);
                        prefEditor.Apply();

                        Snackbar.Make(layout, "Berhasil Tersimpan", Snackbar.LengthShort).SetAction("Oke", v => { }).Show();
                    }
                }


            };

            return view;
        }

        /// <summary>
        /// Spinner entries are display names, so this path sets p to the matching code.
        /// </summary>
        private void Combopembaca_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            Nama_Pembaca(spinner.SelectedItem.ToString());
        }

        /// <summary>
        /// Maps in both directions through one switch: a code such as "ar.alafasy" sets pembaca to
        /// its display name, and a display name such as "Alafasy" sets p to its code. Each case
        /// writes only one of the two fields, and a string matching no case changes neither.
        /// </summary>
        void Nama_Pembaca(string nama)
        {
            switch (nama)
            {
                case "ar.alafasy":
                    pembaca = "Alafasy";
                    break;
                case "Alafasy":
                    p = "ar.alafasy";
                    break;
                case "ar.abdulbasitmurattal":
                    pembaca = "Abdul Basit";
                    break;
                case "Abdul Basit":
                    p = "ar.abdulbasitmurattal";
                    break;
                case "ar.abdullahbasfar":
                    pembaca = "Abdullah Basfar";
                    break;
                case "Abdullah Basfar":
                    p = "ar.abdullahbasfar";
                    break;
                case "ar.abdurrahmaansudais":
                    pembaca = "Abdurrahmaan As-Sudais";
                    break;
                case "Abdurrahmaan As-Sudais":
                    p = "ar.abdurrahmaansudais";
                    break;
                case "ar.abdulsamad":
                    pembaca = "Abdul Samad";
                    break;
                case "Abdul Samad":
                    p = "ar.abdulsamad";
                    break;
                case "ar.shaatree":
                    pembaca = "Abu Bakr Ash-Shaatree";
                    break;
                case "Abu Bakr Ash-Shaatree":
                    p = "ar.shaatree";
                    break;
                case "ar.ahmedajamy":
                    pembaca = "Ahmed ibn Ali al-Ajamy";
                    break;
                case "Ahmed ibn Ali al-Ajamy":
                    p = "ar.ahmedajamy";
                    break;
                case "ar.hanirifai":
                    pembaca = "Hani Rifai";
                    break;
                case "Hani Rifai":
                    p = "ar.hanirifai";
                    break;
                case "ar.husary":
                    pembaca = "Husary";
                    break;
                case "Husary":
                    p = "ar.husary";
                    break;
                case "ar.husarymujawwad":
                    pembaca = "Husary (Mujawwad)";
                    break;
                case "Husary (Mujawwad)":
                    p = "ar.husarymujawwad";
                    break;
                case "ar.hudhaify":
                    pembaca = "Hudhaify";
                    break;
                case "Hudhaify":
                    p = "ar.hudhaify";
                    break;
                case "ar.ibrahimakhbar":
                    pembaca = "Ibrahim Akhdar";
                    break;
                case "Ibrahim Akhdar":
                    p = "ar.ibrahimakhbar";
                    break;
                case "ar.mahermuaiqly":
                    pembaca = "Maher Al Muaiqly";
                    break;
                case "Maher Al Muaiqly":
                    p = "ar.mahermuaiqly";
                    break;
                case "ar.minshawi":
                    pembaca = "Minshawi";
                    break;
                case "Minshawi":
                    p = "ar.minshawi";
                    break;
                case "ar.muhammadayyoub":
                    pembaca = "Muhammad Ayyoub";
                    break;
                case "Muhammad Ayyoub":
                    p = "ar.muhammadayyoub";
                    break;
                case "ar.muhammadjibreel":
                    pembaca = "Muhammad Jibreel";
                    break;
                case "Muhammad Jibreel":
                    p = "ar.muhammadjibreel";
                    break;
                case "ar.parhizgar":
                    pembaca = "Parhizgar";
                    break;
                case "Parhizgar":
                    p = "ar.parhizgar";
                    break;
                case "ar.saoodshuraym":
                    pembaca = "Saood Ash-Shuraym";
                    break;
                case "Saood Ash-Shuraym":
                    p = "ar.saoodshuraym";
                    break;
            }
        }

        /// <summary>
        /// Hands this fragment, which implements TimePickerDialog.IOnTimeSetListener, to
        /// TimePickerFragment together with the starting hour and minute, so the picked time can
        /// come back through OnTimeSet.
        /// </summary>
        private void ShowTimePickerDialog(int hours, int minutes)
        {
            var frag = new TimePickerFragment(Context, hours, minutes, this);
            frag.Show(FragmentManager, null);
        }

        /// <summary>
        /// Any pickerTarget value other than 0 or 1 ignores the picked time.
        /// </summary>
        public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
        {
            // pickerTarget keeps its value between callbacks, so it always names the label clicked
            // most recently.
            switch (pickerTarget)
            {
                case 0:
                    UpdateDisplay(hourOfDay, minute);
                    break;
                case 1:
                    UpdateDisplay2(hourOfDay, minute);
                    break;
            }
        }

        /// <summary>
        /// Keeps three forms of the start time in step: label text, HHMM integer and split strings.
        /// For 7 and 5 the label reads "07:05", waktu becomes 705 and splitayat is {"07", "05"}.
        /// </summary>
        private void UpdateDisplay(int selectedHours, int selectedMinutes)
        {
            mulai.Text = pad(selectedHours) + ":" + pad(selectedMinutes);
            waktu = Int32.Parse(pad(selectedHours) + pad(selectedMinutes));
            splitayat = mulai.Text.Split(':');
        }

        /// <summary>
        /// Mirror of UpdateDisplay for the end time: 23 and 59 give "23:59", waktu2 = 2359 and
        /// splitayat2 = {"23", "59"}.
        /// </summary>
        private void UpdateDisplay2(int selectedHours, int selectedMinutes)
        {
            selesai.Text = pad(selectedHours) + ":" + pad(selectedMinutes);
            waktu2 = Int32.Parse(pad(selectedHours) + pad(selectedMinutes));
            splitayat2 = selesai.Text.Split(':');
        }

        /// <summary>
        /// Left-pads to two digits: 5 gives "05" and 12 gives "12", so a concatenated HHMM string
        /// parses to a number that orders like the time.
        /// </summary>
        public String pad(int input)
        {
            String str;
            if (input >= 10)
            {
                str = Java.Lang.Integer.ToString(input);
            }
            else
            {
                str = "0" + Java.Lang.Integer.ToString(input);
            }
            return str;
        }

        /// <summary>
        /// Schedules a daily broadcast to ReceiverAmalan at 05:30 on today's date with jenis
        /// "dzikir" and tipe "pagi". Request code 0 keeps this PendingIntent apart from the other
        /// three, since intent matching ignores extras; running it again returns the same
        /// PendingIntent and replaces its alarm instead of adding one. If 05:30 has already passed,
        /// the first trigger time is in the past and AlarmManager delivers it at once.
        /// </summary>
        void dzikir_pagi()
        {
            //SET JAM-MENIT
            Calendar cal = Calendar.Instance;
            cal.Set(CalendarField.HourOfDay, 05);
            cal.Set(CalendarField.Minute, 30);
            cal.Set(CalendarField.Second, 0);
            var intent = new Android.Content.Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "dzikir");
            intent.PutExtra("tipe", "pagi");

            var pendingIntent = PendingIntent.GetBroadcast(Context, 0, intent, 0);
            var alarmManager = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(AlarmType.RtcWakeup, cal.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Same pattern daily at 16:00 with tipe "petang" and request code 1.
        /// </summary>
        void dzikir_petang()
        {
            //SET JAM-MENIT
            Calendar cal = Calendar.Instance;
            cal.Set(CalendarField.HourOfDay, 16);
            cal.Set(CalendarField.Minute, 0);
            cal.Set(CalendarField.Second, 0);
            var intent = new Android.Content.Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "dzikir");
            intent.PutExtra("tipe", "petang");

            var pendingIntent = PendingIntent.GetBroadcast(Context, 1, intent, 0);
            var alarmManager = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(AlarmType.RtcWakeup, cal.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Daily at 06:00 with jenis "hadist" and no tipe extra, under request code 2.
        /// </summary>
        void hadist_pagi()
        {
            //SET JAM-MENIT
            Calendar cal = Calendar.Instance;
            cal.Set(CalendarField.HourOfDay, 06);
            cal.Set(CalendarField.Minute, 0);
            cal.Set(CalendarField.Second, 0);
            var intent = new Android.Content.Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "hadist");

            var pendingIntent = PendingIntent.GetBroadcast(Context, 2, intent, 0);
            var alarmManager = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(AlarmType.RtcWakeup, cal.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Daily at 21:00 with the same extras as hadist_pagi; only request code 3 keeps the two
        /// alarms from replacing each other.
        /// </summary>
        void hadist_malam()
        {
            //SET JAM-MENIT
            Calendar cal = Calendar.Instance;
            cal.Set(CalendarField.HourOfDay, 21);
            cal.Set(CalendarField.Minute, 0);
            cal.Set(CalendarField.Second, 0);
            var intent = new Android.Content.Intent(Context, typeof(ReceiverAmalan));
            intent.PutExtra("jenis", "hadist");

            var pendingIntent = PendingIntent.GetBroadcast(Context, 3, intent, 0);
            var alarmManager = (AlarmManager)Context.GetSystemService(Context.AlarmService);
            alarmManager.SetRepeating(AlarmType.RtcWakeup, cal.TimeInMillis, AlarmManager.IntervalDay, pendingIntent);
        }

        /// <summary>
        /// Gesture callbacks for the size preview; the work itself is done by the DoubleTap handler
        /// attached in OnCreateView.
        /// </summary>
        class GestureListener2 : GestureDetector.SimpleOnGestureListener
        {
            public override bool OnDown(MotionEvent e)
            {
                return true;
            }

            /// <summary>
            /// Reports the double tap as consumed.
            /// </summary>
            public override bool OnDoubleTap(MotionEvent e)
            {
                return true;
            }
        }
    }
}
