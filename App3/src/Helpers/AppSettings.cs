/*
 * Works out whether the build is alpha, beta or production from the suffix of the app's package
 * name. It uses that to pick the AppCenter keys and service endpoints, which the rest of the app
 * reads through IAppSettings. The environment flags are worked out lazily and cached per instance.
 * GetRootPage is static and picks the start route from the stored sign-in flag or, if that is
 * false, from the local account table.
 */
using App.Common;
using App.Common.ZalviDor;
using App.Common.WebApi;
using App3.DataAccess.LocalDB;
using App3.Interfaces;
using App3.Resources;
using System;
using System.Linq;
using Xamarin.Essentials;

namespace App3.Helpers
{
    public class AppSettings : IAppSettings
    {
        bool? _isAlpha = null;
        /// <summary>
        /// Evaluated on first read and cached in the nullable field; the assignment expression
        /// yields the stored bool?, which the cast unwraps. The comparison ignores case, so a name
        /// ending in "Alpha" also matches.
        /// </summary>
        public bool IsAlpha => _isAlpha ?? (bool)(_isAlpha = AppInfo.PackageName.EndsWith("alpha", StringComparison.InvariantCultureIgnoreCase));

        bool? _isBeta = null;
        public bool IsBeta => _isBeta ?? (bool)(_isBeta = AppInfo.PackageName.EndsWith("beta", StringComparison.InvariantCultureIgnoreCase));

        /// <summary>
        /// A package name cannot end in both suffixes, so exactly one of IsAlpha, IsBeta and IsProd
        /// is true.
        /// </summary>
        public bool IsProd => !IsAlpha && !IsBeta;
        
        #region AppCenter Constants

        //https://github.com/Microsoft/AppCenter-Xamarin#ios-prerequisites

        const string _iOSAlpha = "<ios-alpha-app-secret>";
        const string _iOSBeta = "<ios-beta-app-secret>";
        const string _iOSProd = "<ios-prod-app-secret>";
        const string _DroidAlpha = "<android-alpha-app-secret>";
        const string _DroidBeta = "<android-beta-app-secret>";
        const string _DroidProd = "<android-prod-app-secret>";
        #endregion
        #region Urls
        const string _urlAlpha = "https://serviceapi.alpha.calsarel.example/";
        const string _urlBeta = "https://serviceapi.beta.calsarel.example/";
        const string _urlProd = "https://serviceapi.calsarel.example/";
        const string _contactQA = "https://qaapi.zalvidor.com/services/v1_0/Public/ContactService.svc/";
        const string _contactProd = "https://api.zalvidor.com/services/v1_0/Public/ContactService.svc/";
        const string _pbmQA = "https://qaapi.zalvidor.com/services/v1_0/Public/PBMService.svc/";
        const string _pbmProd = "https://api.zalvidor.com/services/v1_0/Public/PBMService.svc/";
        const string _ampQA = "https://qawebapi.zalvidor.com/api/";
        const string _ampProd = "https://webapi.zalvidor.com/api/";
        const string _walgreensQA = "https://services-qa.walgreens.com/api/util/mweb5url";
        const string _walgreensProd = "https://services.walgreens.com/api/util/mweb5url";
        #endregion
        
        /// <summary>
        /// Builds one string carrying the key for each platform, with production checked first. For
        /// a beta build it is "ios=" + _iOSBeta + ";android=" + _DroidBeta.
        /// </summary>
        public string AppCenterKey() => "ios=" + (IsProd ? _iOSProd : IsBeta ? _iOSBeta : IsAlpha ? _iOSAlpha : null) + ";android=" + (IsProd ? _DroidProd : IsBeta ? _DroidBeta : IsAlpha ? _DroidAlpha : null);

        /// <summary>
        /// This base URL differs for each of the three environments, unlike the IsProd-only
        /// endpoints below.
        /// </summary>
        public string WebApiUrl => IsProd ? _urlProd : IsBeta ? _urlBeta : IsAlpha ? _urlAlpha : null;

        public string WebApiUser => "FW_AppUser";

        public string WebApiPass => "<web-api-password>";

        /// <summary>
        /// Alpha and beta builds both get the QA endpoint here and in the other IsProd-only URL
        /// properties below; only production gets the production endpoints.
        /// </summary>
        public string ContactServiceUrl => (IsProd) ? _contactProd : _contactQA;
        public string ContactServiceUser => "CalsaRel";
        public string ContactServicePass => "<contact-service-password>";
        public string PBMServiceUrl => (IsProd) ? _pbmProd : _pbmQA;
        public string AmpApiUrl => (IsProd) ? _ampProd : _ampQA;
        public string WalgreensUrl => (IsProd) ? _walgreensProd : _walgreensQA;

        /// <summary>
        /// Returns a route for the first page: a tab page wrapping a nav page that opens on either
        /// account home or sign-in.
        /// </summary>
        public static string GetRootPage()
        {
            try
            {
                //if the app is loaded cold from a push notification) it could have been awhile since the app was last running, so check the DB
                var loggedIn = Preferences.Get("FW_LoggedIn", false);
                // A false or missing preference is not taken at face value; a stored account with
                // a positive AccountID still counts as signed in. A true preference skips the
                // database entirely.
                if (!loggedIn)
                {
                    // Any failure opening or querying the local database is treated as signed out.
                    try
                    {
                        using (var db = new Context())
                        {
                            //make sure there is an account in the DB to back it
                            loggedIn = db.Accounts.Any() && db.Accounts.Any(x => x.AccountID > 0);
                        }
                    }
                    catch (Exception)
                    {
                        //probably a raw/fork issue
                        loggedIn = false;
                    }
                }
                return "TabPage?createTab=NavPage|" + (loggedIn ? "AccountHome" : "AccountSignIn");
            }
            catch (Exception)
            {
                // If anything outside the inner database check throws, the app starts on account
                // home rather than sign-in.
                return "TabPage?createTab=NavPage|AccountHome";
            }
        }
    }
}
