/*
 * Describes one menu entry for data binding, holding its icon, its title and the name of the page
 * it opens, and turns a tap into navigation: NavigateCommand wraps Navigate, which passes PageName
 * to a NavigationService that each item creates for itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using App3.Services;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MenuItemViewModel : INotifyPropertyChanged
    {
        private NavigationService navigationService;
        private bool isRunning;

        public string Icon{ get; set; }
        public string Title{ get; set; }
        public string PageName { get; set; }
        public bool IsRunning
        {
            get { return isRunning; }
            set
            {
                isRunning = value;
                // Notifies listeners even when the new value equals the old one.
                this.OnPropertyChanged("IsRunning");
            }
        }

        void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        public MenuItemViewModel()
		{
			this.navigationService = new NavigationService();
        }

        public ICommand NavigateCommand
        {
            get
            {
                // A new RelayCommand is built on every read of this property, and it wraps
                // Navigate with no can-execute check.
                return new RelayCommand(Navigate);
            }
        }

        async void Navigate()
        {
            await navigationService.Navigate(PageName);
        }
    }
}
