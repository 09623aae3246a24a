/*
 * Extends the Pabellon model with a SelectGroupCommand, so a bound list item can respond to a tap.
 * Each read of the property builds a new RelayCommand.
 */
namespace App3.ViewModels
{
    using System.Windows.Input;
    using App3.Models;
    using GalaSoft.MvvmLight.Command;

    public class PabellonViewModel:Pabellon
    {
        public PabellonViewModel()
        {
        }

        public ICommand SelectGroupCommand
        {
            get
            {
               return new RelayCommand(SelectGroup);
            }
        }

        void SelectGroup()
        {
            
        }

    }
}
