/*
 * Menu entry view model: Icon raises change notification while the other properties are plain, and
 * NavigateCommand sends PageName to this item's own NavigationService instance.
 */
using App3.Services;
using GalaSoft.MvvmLight.Command;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace App3.ViewModels
{
    public class EvaluacoleMenuItemViewModel : INotifyPropertyChanged
    {
        NavigationService navigationService;

        string icon;
        public string Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                // Only Icon notifies, so a bound view refreshes on icon changes but not on changes
                // to Title, PageName, Status or Active.
                OnPropertyChanged("Icon");
            }
        }

        public string Title { get; set; }
      
        public string PageName { get; set; }

        public short Status { get; set; }

        public bool Active { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public EvaluacoleMenuItemViewModel()
        {
            this.navigationService = new NavigationService();
        }

        public ICommand NavigateCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand wrapping Navigate.
                return new RelayCommand(Navigate);
            }
        }        

        async void Navigate()
        {
            await navigationService.Navigate(PageName);
        }

        public void OnPropertyChanged(string propertyName)
        {
            // The event is null when nothing has subscribed, so the check avoids invoking it with
            // no handlers.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new
                PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
