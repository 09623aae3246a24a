/*
 * Empty view model with no state or commands.
 */
using Prism.Mvvm;

namespace App3.ViewModels
{
    public class TestPageViewModel : BindableBase
    {
        public TestPageViewModel()
        {        

        }
    }
}
