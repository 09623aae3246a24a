/*
 * Hosts the web page for a refill or transfer, holding the URL to load and the post data for it.
 * The URL comes from the integration's landing data at construction; Initialize builds PostData
 * from the "type" parameter, using rxNumber for refills and the TransferRequest saved in session
 * for transfers.
 */
using App3.Helpers;
using App3.Interfaces;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms.Internals;

namespace App3.ViewModels
{
    public class WalgreensWebViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly IWalgreensIntegration _walgreens;
        private readonly ISession _session;

        private string _url;
        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }

        private string _postData;
        public string PostData
        {
            get => _postData;
            set => SetProperty(ref _postData, value);
        }

        public INavigationService NavigationService { get; }

        public WalgreensWebViewModel(INavigationService navigationService, IWalgreensIntegration walgreens, ISession session)
        {
            NavigationService = navigationService;
            _walgreens = walgreens;
            _session = session;
            // Set once here, before any parameters arrive, so it is the same for refill and
            // transfer.
            Url = _walgreens.Landing.landingUrl;
        }

        #region unused

        public void OnNavigatedFrom(INavigationParameters parameters) { }

        public void OnNavigatedTo(INavigationParameters parameters) { }

        #endregion

        public void Initialize(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.TryGetValue("type", out string type))
                {
                    // A missing or unknown type leaves PostData null.
                    switch(type)
                    {
                        case "refill":
                            // The TryGetValue result is ignored, so a missing rxNumber passes null
                            // to GetRefillPostData.
                            parameters.TryGetValue("rxNumber", out string rxNumber);
                            PostData = _walgreens.GetRefillPostData(rxNumber);
                            break;
                        case "transfer":
                            // Reads the request stored by WalgreensTransferViewModel.Submit just
                            // before it navigated here.
                            TransferRequest requestInfo = _session.Get<TransferRequest>(SessionKeys.Walgreens_TransferRequest);
                            PostData = _walgreens.GetTransferPostData(requestInfo);
                            break;
                    }
                }
            }
        }
    }
}
