using System;
using Xamarin.Forms;

namespace App3.CustomControls
{
    /// <summary>
    /// An entry that validation behaviors mark valid or not: ErrorText and InvalidColor are for a label under it,
    /// DefaultColor and AccentColor for its underline (drawn by a platform renderer). It starts not valid, so a form whose
    /// flags are bound to the source only (OneWayToSource) cannot be sent before its behaviors have checked it.
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(CustomEntry));
        public static readonly BindableProperty InvalidColorProperty = BindableProperty.Create(nameof(InvalidColor), typeof(Color), typeof(CustomEntry), Colors.Error);
        public static readonly BindableProperty DefaultColorProperty = BindableProperty.Create(nameof(DefaultColor), typeof(Color), typeof(CustomEntry), Color.Default);
        public static readonly BindableProperty AccentColorProperty = BindableProperty.Create(nameof(AccentColor), typeof(Color), typeof(CustomEntry), Color.Default);
        public static readonly BindableProperty LeftIconSourceProperty = BindableProperty.Create(nameof(LeftIconSource), typeof(ImageSource), typeof(CustomEntry));

        public bool IsValid { get => (bool)GetValue(IsValidProperty); set => SetValue(IsValidProperty, value); }
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
        public Color InvalidColor { get => (Color)GetValue(InvalidColorProperty); set => SetValue(InvalidColorProperty, value); }
        public Color DefaultColor { get => (Color)GetValue(DefaultColorProperty); set => SetValue(DefaultColorProperty, value); }
        public Color AccentColor { get => (Color)GetValue(AccentColorProperty); set => SetValue(AccentColorProperty, value); }
        public ImageSource LeftIconSource { get => (ImageSource)GetValue(LeftIconSourceProperty); set => SetValue(LeftIconSourceProperty, value); }

        public event EventHandler<FocusEventArgs> EntryFocused;
        public event EventHandler<FocusEventArgs> EntryUnfocused;

        public CustomEntry()
        {
            Focused += (s, e) => EntryFocused?.Invoke(this, e);
            Unfocused += (s, e) => EntryUnfocused?.Invoke(this, e);
        }

        /// <summary>
        /// Tells the renderer to redraw the underline for the current IsValid.
        /// </summary>
        public void UpdateValidation() => OnPropertyChanged(nameof(IsValid));
    }

    /// <summary>
    /// An editor with the validation members of CustomEntry.
    /// </summary>
    public class CustomEditor : Editor
    {
        public static readonly BindableProperty IsValidProperty = CustomEntry.IsValidProperty;
        public static readonly BindableProperty ErrorTextProperty = CustomEntry.ErrorTextProperty;
        public static readonly BindableProperty InvalidColorProperty = CustomEntry.InvalidColorProperty;
        public static readonly BindableProperty DefaultColorProperty = CustomEntry.DefaultColorProperty;
        public static readonly BindableProperty AccentColorProperty = CustomEntry.AccentColorProperty;

        public bool IsValid { get => (bool)GetValue(IsValidProperty); set => SetValue(IsValidProperty, value); }
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
        public Color InvalidColor { get => (Color)GetValue(InvalidColorProperty); set => SetValue(InvalidColorProperty, value); }
        public Color DefaultColor { get => (Color)GetValue(DefaultColorProperty); set => SetValue(DefaultColorProperty, value); }
        public Color AccentColor { get => (Color)GetValue(AccentColorProperty); set => SetValue(AccentColorProperty, value); }

        public event EventHandler<FocusEventArgs> EntryUnfocused;

        public CustomEditor() => Unfocused += (s, e) => EntryUnfocused?.Invoke(this, e);

        public void UpdateValidation() => OnPropertyChanged(nameof(IsValid));
    }
}
