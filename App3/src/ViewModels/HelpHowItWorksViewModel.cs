/*
 * Supplies the slides of the how-it-works help screen, and its close command dismisses the modal
 * screen. The constructor builds a fixed list of three items, each pairing an embedded SVG
 * resource with localized blurb text. HelpItems raises no change notification, so replacing the
 * list after binding does not refresh the view.
 */
using App3.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.Generic;
using System.Text;
using Xamarin.Forms;

namespace App3.ViewModels
{
   public class HelpHowItWorksViewModel : BindableBase
    {
        ILocalizedResource _resource;
        List<Item> _helpItems;
        INavigationService _navigation;
        #region Public Members

        public List<Item> HelpItems
        {
            get => _helpItems;
            set => _helpItems = value;
        }

        public Command CloseCommand
        {
            get;
            set;
        }
        #endregion

        #region Public Methods
        public HelpHowItWorksViewModel(ILocalizedResource resource, INavigationService navigationService)
        {
            _resource = resource;
            _navigation = navigationService;
            CloseCommand = new Command(Close);
            // Only the first item gets a title; the others leave Title null. Text is looked up by
            // key through the resource parameter once, at construction, so a later language change
            // is not reflected.
            _helpItems = new List<Item>
            {
                 new Item
                    {

                        Title = resource.GetString("HelpHowItWorks_Title"),
                        ImageSource = "resource://App3.Svg.HowItWorks.medication_price.svg",
                        BlurbText = resource.GetString("HelpHowItWorks_Blurb1")
                     },
                    new Item
                    {
                        ImageSource = "resource://App3.Svg.HowItWorks.phone_hand.svg",
                        BlurbText = resource.GetString("HelpHowItWorks_Blurb2")
                    },
                    new Item
                    {
                        ImageSource = "resource://App3.Svg.HowItWorks.savings.svg",
                        BlurbText = resource.GetString("HelpHowItWorks_Blurb3")
                    }
            };
        }

        #endregion

        #region Command Methods
        private void Close(object obj)
        {
            // Not awaited, so the command returns at once.
            _navigation.GoBackAsync(useModalNavigation: true);
        }
        #endregion
        #region Subclasses


        /// <summary>
        /// Plain data holder for one slide; ImageSource is a resource URI string naming an SVG
        /// embedded in the App3 assembly.
        /// </summary>
        public class Item
        {
            public string Title
            {
                get;
                set;
            }

            public string ImageSource
            {
                get;
                set;
            }

            public string BlurbText
            {
                get;
                set;
            }
        }

        #endregion

    }

}
