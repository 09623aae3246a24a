// Stand-in for Prism's MVVM part: BindableBase, and ViewModelLocator, which gives a view the view model of the
// same name (App3.Views.X -> App3.ViewModels.XViewModel) made by the container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached("AutowireViewModel",
            typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: (view, old, value) =>
            {
                if ((bool?)value != true)
                    return;
                var name = view.GetType().FullName.Replace(".Views.", ".ViewModels.") + "ViewModel";
                var type = view.GetType().Assembly.GetType(name);
                if (type != null && Factory != null)
                    view.BindingContext = Factory(view, type);
            });

        public static bool? GetAutowireViewModel(BindableObject view) => (bool?)view.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject view, bool? value) => view.SetValue(AutowireViewModelProperty, value);

        /// <summary>Makes the view model of a view (set by PrismApplication: the container, with the view's navigation service).</summary>
        public static Func<BindableObject, Type, object> Factory { get; set; }
    }
}
