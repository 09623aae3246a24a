/*
 * Backs the help feedback form: it holds the sender's name, email, subject and description, and
 * sends them to the web API as one feedback record. When a user is signed in, the name and email
 * fields are prefilled from that account. Each validity flag setter re-queries the send command,
 * so the send button is enabled only while all five flags are true. On success the form logs an
 * analytics event and is replaced by the success page. A false reply sets BadFeedbackSubmit for
 * the view to show, and further commands dismiss the form or move focus between fields.
 */
using App3.CustomControls;
using App3.DataAccess.ServiceModels;
using App3.Helpers;
using App3.Interfaces;
using App.Common.WebApi;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class HelpFeedbackFormViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly IAuditor _auditor;

        #region Private Fields
        /// <summary>
        /// Subject and description start invalid while the name and email flags start valid, so the
        /// send command stays disabled until something sets the first two true.
        /// </summary>
        private bool _subjectEntryIsValid;
        private bool _descriptionEntryIsValid;
        private bool _firstNameEntryIsValid = true;
        private bool _lastNameEntryIsValid = true;
        private bool _emailEntryIsValid = true;
        private bool _badFeedBackSubmit;
        #endregion

        #region Public Properties

        public string SubjectEntry
        {
            get;
            set;
        }

        public bool SubjectEntryIsValid
        {
            get => _subjectEntryIsValid;
            set
            {
                _subjectEntryIsValid = value;
                // Each flag setter re-evaluates CanSaveChanges, so the command must already exist.
                // This is why the constructor never writes a flag through its setter.
                SendFeedBackCommand.ChangeCanExecute();
            }
        }
        public string DescriptionEntry
        {
            get;
            set;
        }
        public bool DescriptionEntryIsValid
        {
            get => _descriptionEntryIsValid;
            set
            {
                _descriptionEntryIsValid = value;
                SendFeedBackCommand.ChangeCanExecute();
            }
        }
        public string FirstNameEntry
        {
            get;
            set;
        }
        public bool FirstNameEntryIsValid
        {
            get => _firstNameEntryIsValid;
            set
            {
                _firstNameEntryIsValid = value;
                SendFeedBackCommand.ChangeCanExecute();
            }
        }
        public string LastNameEntry
        {
            get;
            set;
        }
        public bool LastNameEntryIsValid
        {
            get => _lastNameEntryIsValid;
            set
            {
                _lastNameEntryIsValid = value;
                SendFeedBackCommand.ChangeCanExecute();
            }
        }
        public string EmailEntry
        {
            get;
            set;
        }
        public bool EmailEntryIsValid
        {
            get => _emailEntryIsValid;
            set
            {
                _emailEntryIsValid = value;
                SendFeedBackCommand.ChangeCanExecute();
            }
        }
        /// <summary>
        /// Unlike the entry and flag properties, this raises change notification, so the view can
        /// show or hide the failure message.
        /// </summary>
        public bool BadFeedbackSubmit
        {
            get => _badFeedBackSubmit;
            set
            {
                _badFeedBackSubmit = value;
                RaisePropertyChanged("BadFeedbackSubmit");
            }
        }

        public Command SendFeedBackCommand
        {
            get;
            set;
        }

        public Command CloseCommand
        {
            get;
            set;
        }

        public Command NextCommand
        {
            get;
            set;
        }

        #endregion

        public HelpFeedbackFormViewModel(INavigationService navigationService, IWebApiCaller<IApi> apiCaller, IAccountHelper accountHelper, IAuditor auditor)
        {
            _navigationService = navigationService;
            _apiCaller = apiCaller;
            _auditor = auditor;
            BadFeedbackSubmit = false;
            // When nobody is signed in, the three fields stay null for the user to fill in.
            if(accountHelper.IsSignedIn)
            {
                EmailEntry = accountHelper.UserName;
                FirstNameEntry = accountHelper.FirstName;
                LastNameEntry = accountHelper.LastName;
            }
            SendFeedBackCommand = new Command(SendFeedBack, CanSaveChanges);
            CloseCommand = new Command(Close);
            NextCommand = new Command(Next);

        }

        #region Command Methods
               

        /// <summary>
        /// Moves focus to the control passed as the command parameter; anything other than a
        /// CustomEntry or CustomEditor, including null, is ignored.
        /// </summary>
        private void Next(object obj)
        {
            if (obj is CustomEntry)
            {
                ((CustomEntry)obj).Focus();
            }
            if (obj is CustomEditor)
            {
                ((CustomEditor)obj).Focus();
            }
        }

        

        private async void SendFeedBack(object obj)
        {
            try
            {
                // Cleared first so that a retry after a failed send hides the old failure until
                // the new reply arrives.
                BadFeedbackSubmit = false;
                var feedbackBM = new FeedbackBM
                {
                    FirstName = FirstNameEntry,
                    LastName = LastNameEntry,
                    Email = EmailEntry,
                    Subject = SubjectEntry,
                    Description = DescriptionEntry,
                    AppGuid = "GUID NEEDED"
                };
                var submitted = await _apiCaller.CallMethodAsync<bool>(c => c.Feedback(feedbackBM), true, false);
                // Only a true reply counts as success; any other reply raises the failure flag.
                if (submitted == true)
                {
                    _auditor.LogEvent(Resources.AnalyticsEvents.SubmitFeedbackForm, null);
                    // The leading ../ removes the form from the navigation stack, so the success
                    // page replaces it rather than opening above it.
                    await _navigationService.NavigateAsync("../HelpFeedbackSuccess");
                }
                else
                {
                    BadFeedbackSubmit = true;
                }

            }
            catch (Exception ex)
            {
                // Errors from the call or the navigation are only logged; the failure flag stays
                // false, so the view shows no failure message.
                Auditor.LogError(ex);
            }
        }

        private bool CanSaveChanges(object obj)
        {
            return FirstNameEntryIsValid && LastNameEntryIsValid && EmailEntryIsValid && DescriptionEntryIsValid && SubjectEntryIsValid;
        }
        

        private async void Close(object obj)
        {
            // Dismisses the modal that holds the form.
            await _navigationService.GoBackAsync(useModalNavigation: true);
        }
        #endregion
    }
}
