/*
 * Sends errors and analytics events to AppCenter. Static helpers need no instance, while the
 * instance methods stamp each event with the current user from IAccountHelper. The navigation
 * helpers build on LogEvent and log their own failures as errors instead of throwing.
 */
using App3.Interfaces;
using App3.Resources;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Helpers
{
    public class Auditor : IAuditor
    {
        private IAccountHelper _accountHelper;
        public Auditor(IAccountHelper accountHelper)
        {
            _accountHelper = accountHelper;
        }
        public static void LogError(Exception e)
        {
            Crashes.TrackError(e);
        }
        public static void AuditEvent(string eventName, Dictionary<string, string> properties = null)
        {
            // Callers may pass null; an empty property set is sent instead.
            properties = properties ?? new Dictionary<string, string>();
            Analytics.TrackEvent(eventName, properties);
        }
        public static void SetUserName(string username)
        {
            AppCenter.SetUserId(username);
        }
        public void LogException(Exception e)
        {
            Crashes.TrackError(e);
        }

        public void LogEvent(string eventName, Dictionary<string, string> properties = null)
        {
            properties = properties ?? new Dictionary<string, string>();
            // Adds to the caller's dictionary, so the caller sees the added entry, and
            // Dictionary.Add throws if that key is already present. Signed-in users with no name
            // are reported as "Not Available".
            properties.Add(AnalyticsEvents.Prop_UserName, _accountHelper.IsSignedIn ? _accountHelper?.UserName ?? "Not Available" : "Not Signed In");
            Analytics.TrackEvent(eventName, properties);
        }

        public void LogNavigationPush(Page page)
        {
            // Any failure, such as a null page, is logged as an error so it does not disrupt
            // navigation.
            try
            {
                var properties = new Dictionary<string, string>()
                {
                    {AnalyticsEvents.Prop_Page, page.GetType().Name }
                };
                LogEvent(AnalyticsEvents.PageNavigationPush, properties);
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }
        public void LogNavigationPop()
        {
            try
            {
                LogEvent(AnalyticsEvents.PageNavigationPush, null);
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }
    }
}
