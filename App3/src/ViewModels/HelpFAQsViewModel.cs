/*
 * Loads the FAQ list from the web API and opens the detail page for a tapped item. Selecting an
 * item stores it in the session under FAQ_SelectedItem, which HelpFAQViewModel reads, then
 * navigates and clears the selection.
 */
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using App.Common.WebApi;
using App3.Interfaces;
using App3.Helpers;
using Xamarin.Forms;
using System.Threading.Tasks;
using App3.DataAccess.ServiceModels;
using App3.Resources;

namespace App3.ViewModels
{
    public class HelpFAQsViewModel : BindableBase
    {
        readonly INavigationService _navigationService;
        readonly IWebApiCaller<IApi> _apiCaller;
        readonly ISession _session;
        
        private List<FAQBM> _faqs;
        public List<FAQBM> FAQs
        {
            get => _faqs;
            set => SetProperty(ref _faqs, value);
        }

        private FAQBM _selectedFAQ;
        public FAQBM SelectedFAQ
        {
            get => _selectedFAQ;
            set
            {
                SetProperty(ref _selectedFAQ, value);
                OnSelectedFAQChanged(value);
            }
        }

        public HelpFAQsViewModel(INavigationService navigationService, IWebApiCaller<IApi> apiCaller, ISession session)
        {
            _navigationService = navigationService;
            _apiCaller = apiCaller;
            _session = session;

            // The load is not awaited, so FAQs stays null until the API call returns.
            Load();
        }

        private async Task Load()
        {
            try
            {
                List<FAQBM> faqs = await _apiCaller.CallMethodAsync(a => a.GetFAQs(true), true, false);

                // A null response leaves the existing list in place.
                if (faqs != null)
                {
                    FAQs = faqs;
                }
            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }

        private void OnSelectedFAQChanged(FAQBM value)
        {
            if (value != null)
            {
                _session.Save(SessionKeys.FAQ_SelectedItem, value);
                _navigationService.NavigateAsync("HelpFAQ");
                // Clearing the selection re-enters the setter with null, which this method
                // ignores. The same FAQ can then be tapped again.
                SelectedFAQ = null;
            }
        }
    }
}
