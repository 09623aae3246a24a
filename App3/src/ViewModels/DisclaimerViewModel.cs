/*
 * Backs the disclaimer page; it holds no state or commands.
 */
using Prism.Mvvm;

namespace App3.ViewModels
{
    public class DisclaimerViewModel : BindableBase
    {
        public DisclaimerViewModel()
        {

        }
    }
}
