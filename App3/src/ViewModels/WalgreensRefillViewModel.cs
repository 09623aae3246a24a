/*
 * Collects a prescription number for a refill and, once RxNumberIsValid is true, submits it by
 * generating a token and opening the WalgreensWeb page with type=refill and the number in the
 * parameters.
 */
using App3.Helpers;
using App3.Interfaces;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class WalgreensRefillViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IWalgreensIntegration _walgreensIntegration;
        private readonly IAuditor _auditor;

        private string _rxNumber;
        public Command SubmitCommand { get; set; }

        public string RxNumber
        {
            get => _rxNumber;
            set => SetProperty(ref _rxNumber, value);
        }

        private bool _rxNumberIsValid;
        public bool RxNumberIsValid
        {
            get => _rxNumberIsValid;
            // No PropertyChanged is raised here; the setter only makes SubmitCommand re-run
            // CanSubmit, which returns this flag.
            set
            {
                _rxNumberIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        public WalgreensRefillViewModel(INavigationService navigationService, 
            IWalgreensIntegration walgreensIntegration, IAuditor auditor)
        {
            _navigationService = navigationService;
            _walgreensIntegration = walgreensIntegration;
            _auditor = auditor;
            // The lambda wraps the async Submit and discards its Task, so the command does not
            // wait for it.
            SubmitCommand = new Command((obj) => Submit(obj), CanSubmit);
        }        

        private async Task Submit(object obj)
        {
            // The token is generated before navigating, and WalgreensWebViewModel reads type and
            // rxNumber from these parameters to build its post data.
            await _walgreensIntegration.GenerateToken();
            var props = new NavigationParameters($"type=refill&rxNumber={RxNumber}");
            _auditor.LogEvent(AnalyticsEvents.Walgreens_SubmitRefill);

            _navigationService.NavigateAsync("NavPage/WalgreensWeb", props, true);
        }

        private bool CanSubmit(object arg)
        {
            return RxNumberIsValid;
        }
    }
}
