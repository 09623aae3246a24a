/*
 * Extension method that switches BottomNavigationView shifting behaviour through reflection on the
 * support library's internal menu view. It writes the private mShiftingMode flag on the menu view,
 * sets each item's shifting mode, re-applies each item's checked state, and then asks the menu
 * view to refresh. Any exception is swallowed, so a layout or library mismatch makes the call do
 * nothing.
 */
using Android.Support.Design.Widget;
using Android.Support.Design.Internal;
using Android.Views;
using Java.Lang;

namespace App3.Plugins
{
    public static class BottomNavigationViewUtils
    {
        public static void SetShiftMode(this BottomNavigationView bottomNavigationView, bool enableShiftMode, bool enableItemShiftMode)
        {
            try
            {
                // The menu view is expected as the first child. With any other layout the method
                // returns without changes.
                if (!(bottomNavigationView.GetChildAt(0) is BottomNavigationMenuView bottomNavigationMenuView))
                {
                    return;
                }
                // GetDeclaredField throws when no field of that name exists. The exception reaches
                // the empty catch, and the view is left as it is.
                var shiftMode = bottomNavigationMenuView.Class.GetDeclaredField("mShiftingMode");
                shiftMode.Accessible = true;
                shiftMode.SetBoolean(bottomNavigationMenuView, enableShiftMode);
                // Accessibility is switched back off after the write, and the Java Field handle is
                // released with Dispose.
                shiftMode.Accessible = false;
                shiftMode.Dispose();
                for (int i = 0; i < bottomNavigationMenuView.ChildCount; i++)
                {
                    if (bottomNavigationMenuView.GetChildAt(i) is BottomNavigationItemView bottomNavigationItemView)
                    {
                        bottomNavigationItemView.SetShiftingMode(enableItemShiftMode);
                        // Re-applies the item's own checked state so the selected item keeps its
                        // highlighted look after the shifting mode changes.
                        bottomNavigationItemView.SetChecked(bottomNavigationItemView.ItemData.IsChecked);
                    }
                }
                // Rebuilds the item views so the new flags take effect on screen without a later
                // layout pass.
                bottomNavigationMenuView.UpdateMenuView();
            }
            catch (System.Exception) { }
        }
    }
}
