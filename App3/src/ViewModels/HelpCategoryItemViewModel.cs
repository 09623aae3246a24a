/*
 * Extends the HelpCategory model with a SelectHelpCategoryCommand, so each category shown in a
 * list can be bound to a tap action.
 */
namespace App3.ViewModels
{
    using System.Windows.Input;
    using App3.Models;
    using GalaSoft.MvvmLight.Command;

    public class HelpCategoryItemViewModel:HelpCategory
    {
        public HelpCategoryItemViewModel()
        {            
        }

        public ICommand SelectHelpCategoryCommand
        {
            get
            {
                return new RelayCommand(SelectHelpCategory);
            }
        }

        void SelectHelpCategory()
        {
            
        }
    }
}
