/*
 * Exposes the account's card identifier to a horizontal card view. The constructor copies CardId
 * from the account helper once, and the property notifies the view through SetProperty, which
 * skips notification when the value is unchanged.
 */
using App3.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;

namespace App3.ViewModels
{
    public class HorizontalCardViewModel : BindableBase
    {    
        public INavigationService NavService { get; set; }
        readonly IAccountHelper _accountHelper;
        string _cardId;

        public string CardId
        {
            get
            {
                return _cardId;
            }
            set 
            { 
                SetProperty(ref _cardId, value); 
            }
        }
        

        public HorizontalCardViewModel(INavigationService navigationService, IAccountHelper accountHelper)
        {    
            NavService = navigationService;
            _accountHelper = accountHelper;
            CardId = _accountHelper.CardId;
        }
    }
}
