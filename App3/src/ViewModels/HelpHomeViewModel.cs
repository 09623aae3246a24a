/*
 * Supplies the help menu page with fixed testimonials, the app build string, localized menu
 * entries and links to the legal pages. The constructor stores the navigation service and
 * localizer, wires the two commands and captures the build string once. Testimonials and MenuItems
 * are getters that build a fresh list on every read, so the class keeps no list state of its own.
 * Choosing a menu entry passes its MenuItem to NavigateCommand, which navigates to that item's
 * NavigationUrl, while the legal links pass a key string to TermsPrivacyNavigationCommand. None of
 * the properties raise change notifications.
 */
using App3.Interfaces;
using App3.SharedClasses;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.Generic;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using MenuItem = App3.SharedClasses.MenuItem;

namespace App3.ViewModels
{
    /// <summary>
    /// Help menu: testimonials, build number, menu entries and terms/privacy links.
    /// </summary>
    public class HelpHomeViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly ILocalizedResource _localizer;

        #region Public Properties

        public Command NavigateCommand
        {
            get;
            set;
        }

        public Command TermsPrivacyNavigationCommand
        {
            get;
            set;
        }        

        /// <summary>
        /// A new list is built on every read, so binding twice yields distinct but equal lists.
        /// </summary>
        public List<Testimonial> Testimonials
        {
            get
            {
                var testimonials = new List<Testimonial>
                {
                    new Testimonial
                    {
                        // The escaped quote marks are part of the string, so the view shows the
                        // quotes as part of the text.
                        Text = "\"I saved $262 every month!\"",
                        Person = "- Dana in Minnesota"
                    },
                    new Testimonial
                    {
                        Text = "\"I tell everyone about the card!\"",
                        Person = "- Robin in Virginia"
                    },
                    new Testimonial
                    {
                        Text = "\"I could not believe the savings!\"",
                        Person = "- CalsaRel Patient in Florida"
                    },
                    new Testimonial
                    {
                        Text = "\"Huge savings when we needed it most!\"",
                        Person = "- Jordan in Virginia"
                    },
                };
                return testimonials;
            }
        }

        /// <summary>
        /// Read from the installed app's build string in the constructor.
        /// </summary>
        public string BuildNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilt on each read so names come from the localizer's current language.
        /// </summary>
        public List<MenuItem> MenuItems
        {
            get
            {
                List<MenuItem> serviceItems = new List<MenuItem>
                {
                    new MenuItem
                    {
                        // MenuItems raises no change notification, so after a language change
                        // these names update only when the view reads the property again.
                        Name = _localizer.GetString("HowItWorks_Title"),
                        IconSource = "resource://App3.Svg.menu.clown.svg",
                        NavigationUrl = "NavPage/HelpHowItWorks",
                        IsModal = true
                    },
                    new MenuItem
                    {
                        Name = _localizer.GetString("FAQs_Title"),
                        IconSource = "resource://App3.Svg.menu.faqs.svg",
                        NavigationUrl = "HelpFAQs"
                    },
                    new MenuItem
                    {
                        Name = _localizer.GetString("ContactUs_Title"),
                        IconSource = "resource://App3.Svg.menu.contact.svg",
                        NavigationUrl = "HelpContactUs"
                    },
                    new MenuItem
                    {
                        Name = _localizer.GetString("Feedback_Title"),
                        IconSource = "resource://App3.Svg.menu.feedback.svg",
                        NavigationUrl = "HelpFeedback"
                    },
                    new MenuItem
                    {
                        Name = _localizer.GetString("Tutorial_Title"),
                        IconSource = "resource://App3.Svg.menu.tutorial.svg",
                        NavigationUrl = "HelpTutorial",
                        IsModal = true
                    }
                };

                return serviceItems;
            }
        }
        #endregion
        public HelpHomeViewModel(INavigationService navigationService, ILocalizedResource localizedResource)
        {   
            _navigationService = navigationService;
            _localizer = localizedResource;
            NavigateCommand = new Command(Navigate);
            TermsPrivacyNavigationCommand = new Command(TermsPrivacyNavigation);
            // Assigned once here, before any binding can read it; the setter raises no
            // notification, so a later assignment would not reach the view.
            BuildNumber = AppInfo.BuildString;
        }

        /// <summary>
        /// The parameter picks the page; unknown or non-string values do nothing.
        /// </summary>
        private void TermsPrivacyNavigation(object obj)
        {
            switch (obj as string)
            {
                case "terms":
                    // NavigateAsync is not awaited in any case, so the command returns at once
                    // while navigation carries on.
                    _navigationService.NavigateAsync("Terms");
                    break;
                case "privacy":
                    _navigationService.NavigateAsync("PrivacyPolicy");
                    break;
                case "disclaimer":
                    _navigationService.NavigateAsync("Disclaimer");
                    break;
            }
        }

        #region Command Methods
        /// <summary>
        /// A null or missing menu item is skipped; a non-MenuItem parameter throws on the cast.
        /// </summary>
        private void Navigate(object obj)
        {
            var menuItem = (MenuItem)obj;
            if (menuItem != null)
            {
                // IsModal is passed as the useModalNavigation argument, so the HowItWorks and
                // Tutorial entries, the only ones that set it, open modally while the other
                // entries leave it unset.
                _navigationService.NavigateAsync(menuItem.NavigationUrl, null, menuItem.IsModal);
            }
        }
        #endregion

        #region Subclasses

        /// <summary>
        /// Plain holder for one quote and its attribution; no change notification is needed because
        /// the Testimonials list is rebuilt on every read.
        /// </summary>
        public class Testimonial
        {
            public string Text
            {
                get;
                set;
            }

            public string Person
            {
                get;
                set;
            }
        }

        #endregion
    }
}
