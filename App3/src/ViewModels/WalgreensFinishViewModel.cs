/*
 * Shows the outcome of a refill or transfer, with title, message and image chosen from navigation
 * parameters. Initialize reads "type" and "action" and picks the localized strings and SVG
 * resource for that pair, and ContinueCommand navigates back.
 */
using App3.Helpers;
using App3.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;
using System.Web;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class WalgreensFinishViewModel : BindableBase, INavigationAware, IInitialize
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Resolves the resource keys used below into localized text.
        /// </summary>
        private readonly ILocalizedResource _localized;
        public Command ContinueCommand { get; set; }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _messageTitle;
        public string MessageTitle
        {
            get => _messageTitle;
            set => SetProperty(ref _messageTitle, value);
        }

        private string _message;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// Starts false and becomes true only for a success action.
        /// </summary>
        private bool _showImage;
        public bool ShowImage
        {
            get => _showImage;
            set => SetProperty(ref _showImage, value);
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public WalgreensFinishViewModel(INavigationService navigationService, ILocalizedResource localized)
        {
            _navigationService = navigationService;
            _localized = localized;
            ContinueCommand = new Command(Continue);
        }

        /// <summary>
        /// Ignores the command parameter and goes back from this page without parameters.
        /// </summary>
        private void Continue(object obj)
        {
            _navigationService.GoBackAsync(null, true);
        }

        #region unused

        /// <summary>
        /// Empty bodies that satisfy INavigationAware; all setup happens in Initialize.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters) { }

        public void OnNavigatedTo(INavigationParameters parameters) { }

        #endregion

        /// <summary>
        /// Null parameters leave every property unset.
        /// </summary>
        public void Initialize(INavigationParameters parameters)
        {
            // ?type=transfer&action=success
            if (parameters != null)
            {
                // Matching is exact and case-sensitive: any type other than "refill" or
                // "transfer", such as "Refill", leaves every property unset.
                if (parameters.TryGetValue("type", out string type))
                {
                    switch(type)
                    {
                        case "refill":
                            Title = _localized.GetString("Walgreens_RefillTitle");
                            // Title and image come from the type alone and are set whatever the
                            // action is.
                            ImageUrl = "resource://App3.Svg.icon.walgreens.refill.pills.svg";
                            // A missing or unknown action leaves MessageTitle, Message and
                            // ShowImage at their previous values, which start as null and false.
                            if(parameters.TryGetValue("action", out string action1))
                            {
                                switch(action1)
                                {
                                    case "error":
                                        // Only the success case turns ShowImage on; error and
                                        // cancel turn it off.
                                        ShowImage = false;
                                        MessageTitle = _localized.GetString("Text_Error");
                                        Message = _localized.GetString("Walgreens_RefillError");
                                        break;
                                    case "success":
                                        ShowImage = true;
                                        MessageTitle = _localized.GetString("Text_Success");
                                        Message = _localized.GetString("Walgreens_RefillSuccess");
                                        break;
                                    case "cancel":
                                        ShowImage = false;
                                        MessageTitle = _localized.GetString("Text_Cancelled");
                                        Message = _localized.GetString("Walgreens_RefillCancel");
                                        break;
                                }
                            }
                            break;
                        // Mirrors the refill branch with transfer strings and the bottle image;
                        // type=transfer&action=success gives the transfer title, ShowImage true,
                        // Text_Success and Walgreens_TransferSuccess.
                        case "transfer":
                            Title = _localized.GetString("Walgreens_TransferTitle");
                            ImageUrl = "resource://App3.Svg.icon.walgreens.transfer.bottle.svg";
                            if (parameters.TryGetValue("action", out string action2))
                            {
                                switch (action2)
                                {
                                    case "error":
                                        ShowImage = false;
                                        MessageTitle = _localized.GetString("Text_Error");
                                        Message = _localized.GetString("Walgreens_TransferError");
                                        break;
                                    case "success":
                                        ShowImage = true;
                                        MessageTitle = _localized.GetString("Text_Success");
                                        Message = _localized.GetString("Walgreens_TransferSuccess");
                                        break;
                                    case "cancel":
                                        ShowImage = false;
                                        MessageTitle = _localized.GetString("Text_Cancelled");
                                        Message = _localized.GetString("Walgreens_TransferCancel");
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
        }
    }
}
