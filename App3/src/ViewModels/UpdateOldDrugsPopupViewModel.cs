/*
 * Backs a popup with cancel and update-medications buttons. Both commands only close the popup by
 * navigating back, and neither passes parameters, so the page underneath gets the same result
 * either way.
 */
using Prism.Mvvm;
using Prism.Navigation;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class UpdateOldDrugsPopupViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;

        public Command CancelCommand { get; set; }
        public Command UpdateMedsCommand { get; set; }

        public UpdateOldDrugsPopupViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;

            CancelCommand = new Command(Cancel);
            UpdateMedsCommand = new Command(UpdateMeds);
        }

        private void UpdateMeds(object obj)
        {
            _navigationService.GoBackAsync();
        }

        private void Cancel(object obj)
        {
            _navigationService.GoBackAsync();
        }
    }
}
