/*
 * Backs one entry of an evaluation menu. It holds the entry's icon, title, target page name and
 * two flags, and its navigate command passes PageName to a NavigationService that the item creates
 * for itself. Only Icon raises PropertyChanged, so a bound view sees later changes to the icon but
 * not to Title, PageName, Status or Active.
 */
namespace App3.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using App3.Services;
    using GalaSoft.MvvmLight.Command;
    using Plugin.Geolocator;

    public class EvaluationMenuItemViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Services
        /// <summary>
        /// Created in the constructor, so each menu entry owns its own NavigationService instance.
        /// </summary>
        NavigationService navigationService;
        #endregion

        #region Properties
        private string icon;
        public string Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
                OnPropertyChanged("Icon");
            }
        }
        public string Title { get; set; }
        public string PageName { get; set; }
        public short Status { get; set; }
        public bool Active { get; set; }
        #endregion

        #region Constructors
        public EvaluationMenuItemViewModel()
        {
            navigationService = new NavigationService();
        }
        #endregion

        #region Commands
        public ICommand NavigateCommand
        {
            get
            {
                // Every read of this property builds a new RelayCommand, and each of them calls
                // Navigate.
                return new RelayCommand(Navigate);
            }
        }

        /// <summary>
        /// Declared async void so it fits the parameterless action that RelayCommand takes.
        /// PageName is read when the command runs, not when the command is created.
        /// </summary>
        async void Navigate()
        {            
            await navigationService.Navigate(PageName);
        }
        #endregion
        #region Metodos
        public void OnPropertyChanged(string propertyName)
        {
            // Copies the handler into a local, so a subscriber removed between the null check and
            // the call cannot make the call fail.
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
