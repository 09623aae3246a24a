/*
 * Drives the screen shown after an account is created. It offers help, tutorial and exit actions,
 * and changes its exit label and destination when the user arrived from the add-medication flow.
 * OnNavigatedTo reads the "addedMed" parameter and sets AddedMedFlow and NextStepText. The
 * my-account and close commands both go through ExitPage, which resets navigation to the root page
 * named by AppSettings.GetRootPage.
 */
using App3.Helpers;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using System.Runtime.CompilerServices;

namespace App3.ViewModels
{
    public class AccountCreateSuccessViewModel : BindableBase, INavigationAware, INavigatedAware
    {        
        private readonly INavigationService _navigationService;

        #region properties
        public Command NavigateToHelpCommand { get; set; }
        public Command NavigateToTutorialCommand { get; set; }
        public Command NavigateToMyAccountCommand { get; set; }
        public Command CloseCommand { get; set; }

        /// <summary>
        /// Set only by OnNavigatedTo, and only to true; ExitPage reads it to choose which root
        /// route to build.
        /// </summary>
        public bool AddedMedFlow { get; set; }

        private string _nextStepText;
        public string NextStepText
        {
            get { return _nextStepText; }
            set { SetProperty(ref _nextStepText, value); }
        }
        #endregion

        public AccountCreateSuccessViewModel(INavigationService navigationService) 
        {
            _navigationService = navigationService;

            // Default label; OnNavigatedTo replaces it with the saved-meds text when the
            // medication flow is active.
            NextStepText = Strings.Text_ViewMyAccount;

            NavigateToHelpCommand = new Command(NavigateToHelpAsync);
            NavigateToTutorialCommand = new Command(NavigateToTutorialAsync);
            NavigateToMyAccountCommand = new Command(NavigateToMyAccount);
            CloseCommand = new Command(Close);
        }

        private async void NavigateToHelpAsync(object obj)
        {
            await _navigationService.NavigateAsync("HelpHowItWorks");
        }

        private async void NavigateToTutorialAsync(object obj)
        {
            // Opened modally, so this screen stays underneath and is shown again when the tutorial
            // is dismissed.
            await _navigationService.NavigateAsync("HelpTutorial", null, useModalNavigation: true);
        }

        private void NavigateToMyAccount(object obj)
        {
            ExitPage();
        }

        private void Close(object obj)
        {
            ExitPage();
        }

        /// <summary>
        /// Shared by both exit commands; being async void, callers cannot await it.
        /// </summary>
        private async void ExitPage()
        {
            // The leading slash makes an absolute route that replaces the whole navigation stack.
            // In the medication flow no selectedTab is passed, so the root page keeps its default
            // tab; otherwise it opens on AccountHome. Both routes pass load=true.
            if(AddedMedFlow)
                await _navigationService.NavigateAsync($"/{AppSettings.GetRootPage()}&load=true");
            else
                await _navigationService.NavigateAsync($"/{AppSettings.GetRootPage()}&selectedTab=AccountHome&load=true");
        }


        #region INavigation
        /// <summary>
        /// For INavigatedAware
        /// Called when the current Page is navigated away from
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// For INavigatedAware
        /// Called after the current Page is navigated to (aka Its a destination route)  
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a present and true value changes state, so an absent or false parameter keeps
            // the account-home defaults.
            if (parameters.TryGetValue<bool>("addedMed", out bool addedMedFlow) && addedMedFlow)
            {
                AddedMedFlow = addedMedFlow;
                NextStepText = Strings.Text_ViewSavedMeds;
            }
        }

        /// <summary>
        /// For INavigationAware
        /// Called before the current Page is navigated to
        /// </summary>
        /// <param name="parameters"></param>
        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
        #endregion
    }
}
