/*
 * Holds four visibility flags: one for the reports list, one for sent reports, one for evaluations
 * and one for sent evaluations. Each flag raises PropertyChanged under its own property name, so a
 * bound view can show or hide the matching section. The class has no logic of its own; whatever
 * owns it sets the flags.
 */
namespace App3.ViewModels
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class ListStatusViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        /// <summary>
        /// Starts as false, the default for bool, so a section bound to it stays hidden until the
        /// flag is set.
        /// </summary>
        private bool isVisibleReports;
        public bool IsVisibleReports
        {
            get
            {
                return isVisibleReports;
            }
            set
            {
                isVisibleReports = value;
                // The string must match the property name exactly, or bindings to IsVisibleReports
                // will not refresh. The same holds for the other three setters.
                OnPropertyChanged("IsVisibleReports");
            }
        }
        private bool isVisibleSendReports;

        public bool IsVisibleSendReports
        {
            get
            {
                return isVisibleSendReports;
            }
            set
            {
                isVisibleSendReports = value;
                OnPropertyChanged("IsVisibleSendReports");
            }
        }

        private bool isVisibleEvaluations;

        public bool IsVisibleEvaluations
        {
            get
            {
                return isVisibleEvaluations;
            }
            set
            {
                isVisibleEvaluations = value;
                OnPropertyChanged("IsVisibleEvaluations");
            }
        }
        private bool isVisibleSendEvaluations;
        public bool IsVisibleSendEvaluations
        {
            get
            {
                return isVisibleSendEvaluations;
            }
            set
            {
                isVisibleSendEvaluations = value;
                OnPropertyChanged("IsVisibleSendEvaluations");
            }
        }
        #endregion

        #region Metodos
        public void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a listener removed between the check and the call
            // cannot cause a null invocation.
            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
