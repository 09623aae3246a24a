/*
 * Shows the single FAQ that the FAQ list stored in the session under FAQ_SelectedItem before
 * navigating here.
 */
using Prism.Mvvm;
using App.Common.WebApi;
using App3.Interfaces;
using App3.DataAccess.ServiceModels;
using App3.Resources;

namespace App3.ViewModels
{
    public class HelpFAQViewModel : BindableBase
    {
        public FAQBM FAQ { get; set; }

        public HelpFAQViewModel(ISession session)
        {
            FAQ = session.Get<FAQBM>(SessionKeys.FAQ_SelectedItem);
        }
    }
}
