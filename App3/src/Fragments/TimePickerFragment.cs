/*
 * Dialog fragment wrapping a 24-hour TimePickerDialog, initialised with the hour, minute and
 * listener passed to its constructor. When the system recreates the fragment through the
 * parameterless constructor, the fields keep their defaults: no context or listener, and 00:00.
 */
using Android.App;
using Android.OS;
using Android.Content;
using Android.Widget;
using Android.Database;
using Android.Net;
using Plugin.Connectivity;

namespace App3.Fragments
{
    public class TimePickerFragment : Android.Support.V4.App.DialogFragment
    {
        readonly Context context;
        int hour;
        int minute;
        readonly TimePickerDialog.IOnTimeSetListener listener;

        /// <summary>
        /// Parameterless constructor for system recreation. In that case context is null and
        /// OnCreateDialog falls back to the hosting Activity.
        /// </summary>
        public TimePickerFragment()
        {
        }

        public TimePickerFragment(Context context, int hour, int minute, TimePickerDialog.IOnTimeSetListener listener)
        {
            this.context = context;
            this.hour = hour;
            this.minute = minute;
            this.listener = listener;
        }
        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The final true selects 24-hour mode. The listener receives the picked time, and no
            // value is stored back in this fragment.
            TimePickerDialog p = new TimePickerDialog(context ?? Activity, listener, hour, minute, true);

            return p;
        }
    }
}
