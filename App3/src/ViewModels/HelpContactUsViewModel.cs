/*
 * Lets the user contact support by composing an email or dialling a phone number through
 * Xamarin.Essentials. Each action logs an analytics event first and then opens the platform
 * feature. A device that lacks the feature raises FeatureNotSupportedException, which is ignored.
 * Any other exception is logged.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using Xamarin.Essentials;
using App3.Helpers;
using App3.Resources;
using App3.Interfaces;

namespace App3.ViewModels
{
    public class HelpContactUsViewModel : BindableBase
    {
        readonly IAuditor _auditor;
        public Command CallCommand { get; set; }
        public Command EmailCommand { get; set; }
        public HelpContactUsViewModel(IAuditor auditor)
        {
            _auditor = auditor;

            CallCommand = new Command(Call);
            // The lambda discards the Task from ComposeEmail; failures are handled inside that
            // method.
            EmailCommand = new Command(x => ComposeEmail(x));
        }

        async Task ComposeEmail(object obj)
        {
            try
            {
                // The event is logged before composing, so it is recorded even when the device
                // can't send email.
                _auditor.LogEvent(AnalyticsEvents.SentContactUsEmail, null);
                await Xamarin.Essentials.Email.ComposeAsync(new EmailMessage()
                {
                    Subject = "Calsarel mobile App",
                    Body = "",
                    To = new List<string> { "info@support.example" }
                });
            }
            catch (FeatureNotSupportedException)
            {
                
            }
            catch(Exception e)
            {
                Auditor.LogError(e);
            }
        }

        void Call(object obj)
        {
            // Logged before the dial attempt, so it is recorded even if dialling is unsupported or
            // fails.
            _auditor.LogEvent(AnalyticsEvents.CallContactUsNumber, null);
            try
            {
                PhoneDialer.Open("15555550100");
            }
            catch (FeatureNotSupportedException)
            {

            }
            catch (Exception e)
            {
                Auditor.LogError(e);
            }
        }
    }
}
