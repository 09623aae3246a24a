/*
 * Raises PropertyChanged under the caller's property name. IsBusy notifies on every set, even when
 * the value has not changed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace App3.ViewModels
{
    /// <summary>
    /// Change notification and the busy flag the pages bind to.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so IsBusy's setter reports
        /// "IsBusy" without passing the name itself.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
