/*
 * RegisterTypes fills the Prism container, and then OnInitialized loads the XAML resources, starts
 * App Center and navigates to the root page. Two value converters for bindings sit beside the app
 * class. The local database is migrated before anything is registered. Most services are
 * singletons, while the navigation service and the generic repository are built anew each time
 * they are resolved.
 */
using System;
using System.Globalization;
using App.Common.EFCore;
using App.Common.WebApi;
using App3.DataAccess;
using App3.Helpers;
using App3.Interfaces;
using App3.Services;
using App3.Views;
using App3.Views.Popups;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace App3
{
    /// <summary>
    /// The pharmacy app: registers its services and pages, migrates the local database, starts App Center and
    /// opens the tab page. The platform registers its own services (IPermissions, IPassKitSupport, ICustomGeofence).
    /// </summary>
    public partial class App : PrismApplication
    {
        /// <summary>
        /// With a null initializer, only the types registered in RegisterTypes exist, and none of
        /// the platform-specific services.
        /// </summary>
        public App() : this(null) { }

        /// <summary>
        /// Prism calls the initializer's registrations as well as RegisterTypes, which adds the
        /// platform services.
        /// </summary>
        public App(IPlatformInitializer initializer) : base(initializer) { }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // before the services that read the database are made (the navigation service needs the auditor, which
            // needs the account helper)
            LocalDB.MigrateDB();
            // The same AppSettings instance backs the IAppSettings registration and the API
            // routes, so both read one settings object.
            var settings = new AppSettings();
            containerRegistry.RegisterInstance<IAppSettings>(settings);
            // The API caller is registered as a ready-made instance, so every consumer shares it
            // along with its routes and credentials.
            containerRegistry.RegisterInstance<IWebApiCaller<IApi>>(new AuthWebApiCaller<IApi>(new ApiRoutes(settings)));
            // Registers the popup navigation singleton under the static type of
            // PopupNavigation.Instance, so view models can take it by injection.
            containerRegistry.RegisterInstance(PopupNavigation.Instance);
            containerRegistry.RegisterSingleton<ISession, Session>();
            containerRegistry.RegisterSingleton<IAccountHelper, AccountHelperNoDb>();
            containerRegistry.RegisterSingleton<IAuditor, Auditor>();
            containerRegistry.RegisterSingleton<ICardService, CardService>();
            containerRegistry.RegisterSingleton<IDrugService, DrugService>();
            containerRegistry.RegisterSingleton<IPriceService, PriceService>();
            containerRegistry.RegisterSingleton<ISearchService, SearchService>();
            containerRegistry.RegisterSingleton<IPricingHelper, PricingHelper>();
            containerRegistry.RegisterSingleton<IPushSupport, PushSupport>();
            containerRegistry.RegisterSingleton<IWalgreensIntegration, WalgreensIntegration>();
            containerRegistry.RegisterSingleton<ILocation, Location>();
            containerRegistry.RegisterSingleton<ILocalizedResource, LocalizedResource>();
            containerRegistry.RegisterSingleton<ILocalDB, LocalDB>();
            // As IContextLocator, LocalDB supplies the context that each Repository call opens and
            // disposes.
            containerRegistry.RegisterSingleton<IContextLocator, LocalDB>();
            containerRegistry.RegisterSingleton<IGeofence, Geofence>();
            // This open generic registration makes any IRepository<T, TKey> resolve to a new
            // Repository<T, TKey>, which opens its contexts through the IContextLocator above.
            containerRegistry.Register(typeof(IRepository<,>), typeof(Repository<,>));
            // This is not a singleton, so each resolution makes a new NavigationAuditor, which
            // NavigateAsync then uses.
            containerRegistry.Register<INavigationService, NavigationAuditor>();

            // Each page is registered under its class name, which is the key that navigation URIs
            // use. A page left out of this list cannot be navigated to by name.
            containerRegistry.RegisterForNavigation<TabPage>();
            containerRegistry.RegisterForNavigation<NavPage>();
            containerRegistry.RegisterForNavigation<MedCabHome>();
            containerRegistry.RegisterForNavigation<MedCabDetails>();
            containerRegistry.RegisterForNavigation<MedCabPharmacySearch>();
            containerRegistry.RegisterForNavigation<SearchHome>();
            containerRegistry.RegisterForNavigation<SearchPharmacyLocations>();
            containerRegistry.RegisterForNavigation<OtherSavingsList>();
            containerRegistry.RegisterForNavigation<AccountHome>();
            containerRegistry.RegisterForNavigation<AccountSignIn>();
            containerRegistry.RegisterForNavigation<AccountCreate>();
            containerRegistry.RegisterForNavigation<AccountCreateSuccess>();
            containerRegistry.RegisterForNavigation<AccountEditProfile>();
            containerRegistry.RegisterForNavigation<AccountForgotPassword>();
            containerRegistry.RegisterForNavigation<AccountMedicationHistory>();
            containerRegistry.RegisterForNavigation<AccountPharmacies>();
            containerRegistry.RegisterForNavigation<Disclaimer>();
            containerRegistry.RegisterForNavigation<PrivacyPolicy>();
            containerRegistry.RegisterForNavigation<Terms>();
            containerRegistry.RegisterForNavigation<HelpHome>();
            containerRegistry.RegisterForNavigation<HelpHowItWorks>();
            containerRegistry.RegisterForNavigation<HelpFAQs>();
            containerRegistry.RegisterForNavigation<HelpFAQ>();
            containerRegistry.RegisterForNavigation<HelpContactUs>();
            containerRegistry.RegisterForNavigation<HelpFeedback>();
            containerRegistry.RegisterForNavigation<HelpFeedbackForm>();
            containerRegistry.RegisterForNavigation<HelpFeedbackSuccess>();
            containerRegistry.RegisterForNavigation<HelpTutorial>();
            containerRegistry.RegisterForNavigation<WalgreensHome>();
            containerRegistry.RegisterForNavigation<WalgreensRefill>();
            containerRegistry.RegisterForNavigation<WalgreensTransfer>();
            containerRegistry.RegisterForNavigation<WalgreensWeb>();
            containerRegistry.RegisterForNavigation<WalgreensFinish>();
            containerRegistry.RegisterForNavigation<HorizontalCard>();
            containerRegistry.RegisterForNavigation<TestPage>();
            // Popup pages are registered the same way, so they too can be resolved by name.
            containerRegistry.RegisterForNavigation<EditDrugPopupPage>();
            containerRegistry.RegisterForNavigation<EditLocationPopupPage>();
            containerRegistry.RegisterForNavigation<SwitchDrugPopupPage>();
            containerRegistry.RegisterForNavigation<SignOutPopup>();
            containerRegistry.RegisterForNavigation<RemovePrescriptionPopupPage>();
            containerRegistry.RegisterForNavigation<MoveToPastDrugsPopup>();
            containerRegistry.RegisterForNavigation<ConfirmDrugDeletionPopup>();
            containerRegistry.RegisterForNavigation<UpdateOldDrugsPopup>();
            containerRegistry.RegisterForNavigation<InstallZalviDorPopup>();
        }

        /// <summary>
        /// InitializeComponent loads the App.xaml resources before any page is created, and App
        /// Center is started before the first navigation.
        /// </summary>
        protected override async void OnInitialized()
        {
            InitializeComponent();
            // A fresh AppSettings is built only to read the App Center key; it is not the one
            // registered in the container.
            AppCenter.Start(new AppSettings().AppCenterKey(), typeof(Analytics), typeof(Crashes));
            // The leading slash makes the URI absolute, so the root page replaces the whole
            // navigation stack instead of being pushed onto it.
            await NavigationService.NavigateAsync("/" + AppSettings.GetRootPage());
        }
    }

    /// <summary>
    /// Negates a bool in both directions, so it works for two-way bindings. A null or non-bool
    /// value makes the unboxing throw.
    /// </summary>
    public class NotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }

    /// <summary>
    /// Gives true when the bound value is non-null, for example to show a view only when an item
    /// exists. It works only one way: ConvertBack throws.
    /// </summary>
    public class NotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
