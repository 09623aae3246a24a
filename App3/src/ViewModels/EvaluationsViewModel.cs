/*
 * Backs an evaluations screen with a busy flag and one navigation command. The IsRunning setter
 * raises PropertyChanged for bound views, and SelectTypeEvaluationCommand pushes a
 * SelectTypeEvaluationPage onto App.Navigator's stack.
 */
using App3.Pages;
using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EvaluationsViewModel : INotifyPropertyChanged
    {
        private bool isRunning;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsRunning
        {
            set
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
            get { return isRunning; }
        }

        public EvaluationsViewModel()
        {

        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public System.Windows.Input.ICommand SelectTypeEvaluationCommand
        {
            get
            {
                // A new RelayCommand is built on every read, but each one wraps the same method,
                // so any binding behaves the same.
                return new RelayCommand(SelectTypeEvaluation);
            }
        }

        /// <summary>
        /// async void lets this serve as the relay's parameterless action, so the caller cannot
        /// await the push or observe its exceptions.
        /// </summary>
        async void SelectTypeEvaluation()
        {
            await App.Navigator.PushAsync(new SelectTypeEvaluationPage());
        }
    }
}
