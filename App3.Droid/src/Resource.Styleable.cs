// Declares the styleable arrays that Resource.designer.cs fills in its static constructor; the generated part that
// declared them is not in the repository.
namespace App3.Droid
{
    public partial class Resource
    {
        public partial class Styleable
        {
            /// <summary>
            /// These fields are only declared here, so each stays null until the designer code
            /// assigns it. Their names must match the ones that code assigns, so renaming or
            /// removing one stops the build. Each array holds the attribute resource ids of one
            /// styleable, in the Android resource system's sense.
            /// </summary>
            public static int[] ActionBar, ActionBarLayout, ActionMenuItemView, ActionMode,
                ActivityChooserView, AlertDialog, AppBarLayout, AppBarLayout_LayoutParams, AppCompatImageView,
                AppCompatTextView, AppCompatTheme, BottomSheetBehavior_Params, ButtonBarLayout, CardView,
                CollapsingAppBarLayout_LayoutParams, CollapsingToolbarLayout, CompoundButton,
                CoordinatorLayout, CoordinatorLayout_LayoutParams, DesignTheme, DrawerArrowToggle,
                FloatingActionButton, ForegroundLinearLayout, LinearLayoutCompat, LinearLayoutCompat_Layout,
                ListPopupWindow, LoadingImageView, MapAttrs, MediaRouteButton, MenuGroup, MenuItem, MenuView,
                NavigationView, PopupWindow, PopupWindowBackgroundState, RecyclerView, ScrimInsetsFrameLayout,
                ScrollingViewBehavior_Params, SearchView, SignInButton, SnackbarLayout, Spinner, SwitchCompat,
                TabItem, TabLayout, TextAppearance, TextInputLayout, Toolbar, View, ViewBackgroundHelper,
                ViewStubCompat;
        }
    }
}
