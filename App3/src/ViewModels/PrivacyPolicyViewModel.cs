/*
 * Holds no state or commands; its constructor does nothing.
 */
using Prism.Mvvm;
using Prism.Navigation;

namespace App3.ViewModels
{
    public class PrivacyPolicyViewModel : BindableBase
    {
        public PrivacyPolicyViewModel()
        {
        }
    }
}
