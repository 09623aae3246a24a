/*
 * A Xamarin.Forms view that shows a medication's name, dose form, strength and quantity from a
 * bound SearchInfo, with skeleton placeholders while none is set. Each change of SearchInfo copies
 * the value into a field and calls Refresh, which rewrites the labels and visibility flags.
 * EditCommand and SwitchDrugCommand each replace the tap gestures on one element, and ShowEditLink
 * toggles the edit label.
 */
using App3.Helpers;
using App3.SharedClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MedInfoView : ContentView
    {
        /// <summary>
        /// Copy of the bound value that Refresh reads. Refresh may swap a null here for an empty
        /// SearchInfo, so the text assignments need no null checks.
        /// </summary>
        SearchInfo _searchInfo;
        public MedInfoView()
        {
            InitializeComponent();
        }
        private void Refresh()
        {
            // Taken before the substitution below, so the skeletons still show for a null value
            // even though the field is non-null afterwards.
            var searchInfoIsNull = _searchInfo == null;
            _searchInfo = _searchInfo ?? new SearchInfo { };

            // The icon is only looked up for a real value; the empty placeholder gets an empty
            // source.
            doseIcon.Source = searchInfoIsNull ? string.Empty : _searchInfo.DoseForm.GetDoseFormIcon();
            detailSkeleton.IsVisible = searchInfoIsNull;
            doseForm.Text = _searchInfo.DoseForm;
            strength.Text = _searchInfo.Strength;
            // DisplayQuantity wins when set: with it null and QuantityString "30", the label reads
            // "30 qty".
            string quantityString = _searchInfo.DisplayQuantity ?? _searchInfo.QuantityString;
            quantity.Text = quantityString + " qty";
            detail.IsVisible = !searchInfoIsNull;
            // With Drug null there is no suffix; a generic drug named "X" shows "X (generic)".
            name.Text = _searchInfo.Name + (_searchInfo.Drug == null ? "" : _searchInfo.Drug.IsGeneric ? " (generic)" : " (brand)");
            name.IsVisible = true;
            nameSkeleton.IsVisible = searchInfoIsNull;
            // Keeps the icon in step with the command, matching the rule in
            // OnSwitchDrugCommandChanged.
            pickerIcon.IsVisible = SwitchDrugCommand != null;

            // A new map is assigned on every refresh.
            pickerIcon.ReplaceStringMap = new System.Collections.Generic.Dictionary<string, string>() { { "#B8B8B8", "#ffffff" } };
        }


        #region Bindable Properties
        public static readonly BindableProperty SearchInfoProperty =
       BindableProperty.Create(nameof(SearchInfo), typeof(SearchInfo), typeof(MedInfoView), null,
           propertyChanged: SearchInfoChanged);
        /// <summary>
        /// A null new value is passed through, so Refresh shows the skeleton state.
        /// </summary>
        private static void SearchInfoChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var value = (SearchInfo)newValue;
            var control = (MedInfoView)bindable;
            control._searchInfo = value;
            control.Refresh();
        }
        public SearchInfo SearchInfo
        {
            get => (SearchInfo)GetValue(SearchInfoProperty);
            set => SetValue(SearchInfoProperty, value);
        }

        public static readonly BindableProperty ShowEditLinkProperty =
           BindableProperty.Create(nameof(ShowEditLink), typeof(bool), typeof(MedInfoView), true,
               propertyChanged: OnShowEditLinkChanged);
        private static void OnShowEditLinkChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MedInfoView).editLabel.IsVisible = (bool)newValue;
        }
        public bool ShowEditLink
        {
            get => (bool)GetValue(ShowEditLinkProperty);
            set => SetValue(ShowEditLinkProperty, value);
        }

        public static readonly BindableProperty EditCommandProperty =
           BindableProperty.Create(nameof(EditCommand), typeof(Command), typeof(MedInfoView), null,
               propertyChanged: OnEditCommandChanged);
        private static void OnEditCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var value = (Command)newValue;
            var gestures = (bindable as MedInfoView).editLabel.GestureRecognizers;
            // Clearing first stops a reassigned command from stacking a second tap; a null command
            // leaves the label with no tap at all.
            gestures.Clear();
            if (value != null)
            {
                gestures.Add(new TapGestureRecognizer
                {
                    Command = value
                });
            }
        }
        public Command EditCommand
        {
            get => (Command)GetValue(EditCommandProperty);
            set => SetValue(EditCommandProperty, value);
        }

        public static readonly BindableProperty SwitchDrugCommandProperty =
           BindableProperty.Create(nameof(SwitchDrugCommand), typeof(Command), typeof(MedInfoView), null,
               propertyChanged: OnSwitchDrugCommandChanged);
        private static void OnSwitchDrugCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var value = (Command)newValue;
            var control = (bindable as MedInfoView);
            var gestures = control.namePickerThing.GestureRecognizers;
            gestures.Clear();
            if (value != null)
            {
                gestures.Add(new TapGestureRecognizer
                {
                    Command = value
                });
                
            }
            // Same rule as Refresh, so the icon appears only while a command can handle the tap.
            control.pickerIcon.IsVisible = value == null ? false : true;
        }
        public Command SwitchDrugCommand
        {
            get => (Command)GetValue(SwitchDrugCommandProperty);
            set => SetValue(SwitchDrugCommandProperty, value);
        }
        #endregion
    }
}
