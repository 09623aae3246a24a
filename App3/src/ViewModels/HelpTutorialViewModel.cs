/*
 * Drives a four-slide tutorial: the constructor builds the slide list and picks platform colour
 * maps and the nav bar colour, and later code only reacts to carousel moves and close requests.
 * Each colour map is a dictionary from an SVG colour key to a hex colour, chosen by
 * Device.RuntimePlatform; on a platform that is neither Android nor iOS, neither branch runs and
 * the nav, selected and circle maps stay null. PositionChangedCommand reads CurrentPage and sets
 * at most one of IsAccountPage, IsSearchPage and IsMedPage, which mark the nav icon for the slide
 * shown. Every slide's button and the page-level CloseCommand run the same Close method.
 */
using App3.Helpers;
using App3.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.Generic;
using System.Text;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
namespace App3.ViewModels
{
   /// <summary>
   /// Four-page tutorial carousel whose bottom nav icons highlight the tab matching the page shown.
   /// </summary>
   public class HelpTutorialViewModel : BindableBase
    {

        #region Private Properties
        ILocalizedResource _resource;
        /// <summary>
        /// Backing list for HelpItems, filled once at the end of the constructor.
        /// </summary>
        List<TutorialItem> _helpItems;
        INavigationService _navigation;
        /// <summary>
        /// These maps replace the SVG colour key with a target colour when icons are drawn.
        /// </summary>
        Dictionary<string, string> _medCabMap;
        Dictionary<string, string> _searchMap;
        Dictionary<string, string> _accountMap;
        /// <summary>
        /// Set by the carousel position binding; PositionChanged reads it to choose the highlighted
        /// icon.
        /// </summary>
        int _currentPage;
        /// <summary>
        /// These hold resource URIs of embedded SVGs for the three nav icons and the selection
        /// circle, set in the constructor.
        /// </summary>
        string _medCabImage;
        string _searchImage;
        string _accountImage;
        string _selectedImg;
        bool _isMedPage;
        bool _isSearchPage;
        bool _isAccountPage;
        Color _navColor;
        #endregion

        #region Public Members

        /// <summary>
        /// The setter raises no change notification, so a list assigned after the view binds would
        /// not reach the carousel.
        /// </summary>
        public List<TutorialItem> HelpItems
        {
            get => _helpItems;
            set => _helpItems = value;
        }

        public Command CloseCommand
        {
            get;
            set;
        }

        public Command PositionChangedCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Colour map for unselected nav icons: white on Android and dark gray on iOS.
        /// </summary>
        public Dictionary<string, string> NavImageMap
        {
            get;
            set;
        }

        /// <summary>
        /// Colour map for the highlighted icon; on Android it equals the unselected white, so the
        /// highlight there depends on the selection circle rather than on the icon colour.
        /// </summary>
        public Dictionary<string, string> SelectedMap
        {
            get;
            set;
        }


        /// <summary>
        /// Shared by slides 1 to 3 as their MainImageMap; slide 0 leaves MainImageMap null.
        /// </summary>
        public Dictionary<string, string> OrangeMap
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike NavImageMap, this setter raises a change event, so assigning a different
        /// dictionary here updates the bound icon; the constructor gives it the NavImageMap
        /// instance.
        /// </summary>
        public Dictionary<string, string> MedCabMap
        {
            get
                => _medCabMap;
            set 
            {
                 _medCabMap = value;
                RaisePropertyChanged("MedCabMap");
            }
        }

        public Dictionary<string, string> SearchMap
        {
            get
                => _searchMap;
            set
            {
                _searchMap = value;
                RaisePropertyChanged("SearchMap");
            }
        }

        public Dictionary<string, string> AccountMap
        {
            get
                => _accountMap;
            set
            {
                _accountMap = value;
                RaisePropertyChanged("AccountMap");
            }
        }

        /// <summary>
        /// On Android only the black key is mapped, to dark orange, so white areas of the circle
        /// icon keep their colour there.
        /// </summary>
        public Dictionary<string, string> TutorialCircleMap
        {
            get;
            set;
        }

        public Dictionary<string, string> YourSavingsTranslations
        {
            get;
            set;
        }

        /// <summary>
        /// Setting this does not update the page flags by itself; PositionChangedCommand has to run
        /// afterwards for the highlighted icon to follow.
        /// </summary>
        public int CurrentPage
        {
            get => _currentPage;
            set
            {
                _currentPage = value;
                RaisePropertyChanged("CurrentPage");
            }
        }

       
        public string MedCabImg
        {
            get => _medCabImage;
            set
            {
                _medCabImage = value;
                RaisePropertyChanged("MedCabImg");
            }
        }

       
        public string SearchImg
        {
            get => _searchImage;
            set
            {
                _searchImage = value;
                RaisePropertyChanged("SearchImg");
            }
        }

        
        public string AccountImg
        {
            get => _accountImage;
            set
            {
                _accountImage = value;
                RaisePropertyChanged("AccountImg");
            }
        }

        
        /// <summary>
        /// Holds the selection circle resource URI, kept apart from the three nav icon images.
        /// </summary>
        public string SelectedImg
        {
            get => _selectedImg;
            set
            {
                _selectedImg = value;
                RaisePropertyChanged("SelectedImg");
            }
        }

        /// <summary>
        /// Plain properties without change notification, so they must be set before the view binds.
        /// </summary>
        public bool IsAndroid
        {
            get;
            set;
        }
        
        public bool IsiOS
        {
            get;
            set;
        }

        public bool IsMedPage
        {
            get => _isMedPage;
            set
            {
                _isMedPage = value;
                RaisePropertyChanged("IsMedPage");
            }
        }
        
        public bool IsSearchPage
        {
            get => _isSearchPage;
            set
            {
                _isSearchPage = value;
                RaisePropertyChanged("IsSearchPage");
            }
        }

        public bool IsAccountPage
        {
            get => _isAccountPage;
            set
            {
                _isAccountPage = value;
                RaisePropertyChanged("IsAccountPage");
            }
        }

        /// <summary>
        /// SetProperty raises the change event only when the new colour differs from the stored
        /// one, while the other setters raise on every assignment.
        /// </summary>
        public Color NavColor
        {
            get => _navColor; 
            set => SetProperty(ref _navColor, value);
        }
        #endregion

        #region Public Methods
        public HelpTutorialViewModel(ILocalizedResource resource, INavigationService navigationService)
        {
            _resource = resource;
            _navigation = navigationService;
            // These match the field defaults; together they mean no nav icon is highlighted until
            // PositionChanged runs.
            IsMedPage = false;
            IsAccountPage = false;
            IsSearchPage = false;
            IsAndroid = false;
            IsiOS = false;
            // The commands are created before the slides, whose own CloseCommand instances wrap
            // the same Close method.
            PositionChangedCommand = new Command(PositionChanged);
            CloseCommand = new Command(Close);
            MedCabImg = "resource://App3.Svg.icon.card.svg";
            SearchImg = "resource://App3.Svg.icon.search.svg";
            AccountImg = "resource://App3.Svg.icon.account.svg";
            SelectedImg = "resource://App3.Svg.icon.tutorialcircle.svg";
            // Recolours black in the large slide icons to orange on every platform.
            OrangeMap = new Dictionary<string, string>
                {
                    { "#000000", Colors.Orange.ToHexString() }
                };

            // Android uses an orange bar with white icons; iOS uses a white bar with gray icons
            // and orange selection.
            if (Device.RuntimePlatform == "Android")
            {
                IsAndroid = true;
                // On Android the bar takes the orange fill and its icons are drawn white.
                NavColor = Colors.Orange;
                NavImageMap = new Dictionary<string, string>
                {
                    { "#000000", Color.White.ToHexString() }
                };
                SelectedMap = new Dictionary<string, string>
                {
                    { "#000000", Color.White.ToHexString() }
                };
                TutorialCircleMap = new Dictionary<string, string>
                    {
                        { "#000000", Colors.DarkOrange.ToHexString() }
                    };

            }

            if (Device.RuntimePlatform == "iOS") 
            {
                IsiOS = true;
                // On iOS the bar is white, so the icons use dark gray and the highlight uses
                // orange.
                NavColor = Color.White;
                NavImageMap = new Dictionary<string, string>
                {
                    { "#000000", Color.DarkGray.ToHexString() }
                };
                SelectedMap = new Dictionary<string, string>
                {
                    { "#000000", Colors.Orange.ToHexString() }
                };
                // iOS maps two keys, so both black and white parts of the circle icon are
                // recoloured.
                TutorialCircleMap = new Dictionary<string, string>
                            {
                                { "#000000", Colors.Gray.ToHexString() },
                                { "#fff", Colors.Orange.ToHexString() }
                            };
            }
            // All three nav icons share the same map instance, so changing one entry changes them
            // all.
            MedCabMap = NavImageMap;
            SearchMap = NavImageMap;
            AccountMap = NavImageMap;
            // PageId matches the carousel index PositionChanged compares, so pages 1 to 3 must
            // stay account, search, cabinet.
            _helpItems = new List<TutorialItem>
            {
                 new TutorialItem
                    {
                        // Only this first slide sets ShowLogo and the taller height of 250; it has
                        // no ImageLabel and no MainImageMap.
                        PageId = 0,
                        ShowLogo = true,
                        ImageSource = "resource://App3.Svg.Tutorial.tutorialoverview.svg",
                        ImgHeight = "250",
                        BlurbText = resource.GetString("HelpTutorial_Blurb1"),
                        ButtonText = "Skip",
                        CloseCommand = new Command(Close),
                     },
                    new TutorialItem
                    {
                        PageId = 1,
                        ImageSource = "resource://App3.Svg.icon.account.svg",
                        ImageLabel = "My Account",
                        ImgHeight = "200",
                        MainImageMap = OrangeMap,
                        BlurbText = resource.GetString("HelpTutorial_Blurb2"),
                        ButtonText = "Skip",
                        CloseCommand = new Command(Close)
                    },
                    new TutorialItem
                    {
                        PageId = 2,
                        ImageSource = "resource://App3.Svg.icon.search.svg",
                        ImageLabel = "Drug Price Lookup",
                        ImgHeight = "200",
                        MainImageMap = OrangeMap,
                        BlurbText = resource.GetString("HelpTutorial_Blurb3"),
                        ButtonText = "Skip",
                        CloseCommand = new Command(Close)
                    },
                    new TutorialItem
                     {
                        PageId = 3,
                        ImageSource = "resource://App3.Svg.icon.card.svg",
                        ImageLabel = "Medicine Cabinet",
                        ImgHeight = "200",
                        MainImageMap = OrangeMap,
                        BlurbText = resource.GetString("HelpTutorial_Blurb4"),
                        ButtonText = "Got It",
                        CloseCommand = new Command(Close)
                    }
                };
        }

        #endregion

        #region Command Methods
        /// <summary>
        /// The help menu opens the tutorial with IsModal set, so the modal back navigation
        /// dismisses it; the returned task is not awaited, so the command returns at once.
        /// </summary>
        private void Close(object obj)
        {
            _navigation.GoBackAsync(useModalNavigation: true);
        }

        /// <summary>
        /// Clears all three flags first so only the current page's icon is highlighted; page 0
        /// leaves none set.
        /// </summary>
        private void PositionChanged(object obj)
        {
            IsMedPage = false;
            IsAccountPage = false;
            IsSearchPage = false;

            // For example, CurrentPage 2 leaves IsSearchPage true and the other two false;
            // CurrentPage 0, or any value outside 1 to 3, leaves all three false.
            if (CurrentPage == 1)
                IsAccountPage = true;

            if (CurrentPage == 2)
                IsSearchPage = true;

            if (CurrentPage == 3)
                IsMedPage = true;
        }
        #endregion
        #region Subclasses


        /// <summary>
        /// Per-slide data; its properties raise no change notifications, so values must be set
        /// before the slide is shown or the view will not refresh them.
        /// </summary>
        public class TutorialItem
        {
            public int PageId
            { get; set; }
            public bool ShowLogo
            { get; set; }

            public string ImageLabel
            { get; set; }

            public string ImageSource
            { get; set; }

            /// <summary>
            /// The height is kept as a string, "250" for the first slide and "200" for the others,
            /// not as a number.
            /// </summary>
            public string ImgHeight
            { get; set; }

            public Command CloseCommand
            { get; set; }

            public Dictionary<string, string> MainImageMap
            { get; set; }

            public string BlurbText
            {
                get; set;
            }

            /// <summary>
            /// Slides 0 to 2 use "Skip" and the last uses "Got It", while each slide's button
            /// closes the tutorial the same way.
            /// </summary>
            public string ButtonText
            { get; set; }

            public string BottomImage
            { get; set; }
        }

        #endregion

    }

}
