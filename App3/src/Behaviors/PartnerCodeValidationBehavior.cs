/*
 * Accepts a CustomEntry's text only when, after trimming and ignoring case, it matches the WebURL
 * of a partner code fetched from the web API. The constructor resolves IWebApiCaller<IApi> from
 * the application's Prism container and starts Initialize without awaiting it. The list can
 * therefore still be null when the first check runs, and Validate treats a null list as no match.
 * Checks run only on unfocus, and empty text is always valid.
 */
using App.Common.WebApi;
using App3.CustomControls;
using App3.DataAccess.ServiceModels;
using App3.Interfaces;
using Prism.Ioc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace App3.Behaviors
{
    public class PartnerCodeValidationBehavior : BehaviorBase<CustomEntry>
    {
        IWebApiCaller<IApi> _apiCaller;
        /// <summary>
        /// Null until Initialize finishes, then either the filtered codes or an empty list.
        /// </summary>
        List<PartnerUrlBM> _partnerCodes;

        public PartnerCodeValidationBehavior()
        {
            // The cast requires Application.Current to be the App class and throws otherwise.
            var containerProvider = ((App)Application.Current).Container;
            _apiCaller = (IWebApiCaller<IApi>)containerProvider.Resolve(typeof(IWebApiCaller<IApi>));
            Initialize();
        }

        private async Task Initialize()
        {
            try
            {
                if (_apiCaller != null)
                {
                    var partnerCodes = await _apiCaller.CallMethodAsync(c => c.GetPartnerCodes(), true);
                    if (partnerCodes != null)
                    {
                        // Codes without a WebURL are dropped, so Validate can call Equals on
                        // WebURL without a null check.
                        _partnerCodes = partnerCodes.Where(c => !string.IsNullOrEmpty(c.WebURL)).ToList();
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // do nothing
            }
            // Reached when no caller was resolved, the call returned null or it threw. An empty
            // list makes every non-empty text invalid.
            _partnerCodes = new List<PartnerUrlBM>();
        }

        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.EntryUnfocused += HandleUnfocus;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.EntryUnfocused -= HandleUnfocus;
            base.OnDetachingFrom(bindable);
        }

        private void HandleUnfocus(object sender, FocusEventArgs e)
        {
            Validate(((CustomEntry)sender).Text);
        }

        private void Validate(string text)
        {
            var isValid = false;
            if(text?.Length > 0)
            {
                // Example: " abc " is trimmed to "abc" and matches a stored "ABC". Comparing with
                // == true turns a null list into false.
                isValid = _partnerCodes?.Any(c => c.WebURL.Equals(text.Trim(), StringComparison.InvariantCultureIgnoreCase)) == true;
            }
            else
            {
                isValid = true;
            }

            if (isValid)
            {
                AssociatedObject.IsValid = true;
                AssociatedObject.UpdateValidation();
                AssociatedObject.ErrorText = null;
                return;
            }

            AssociatedObject.IsValid = false;
            AssociatedObject.UpdateValidation();
            AssociatedObject.ErrorText = ErrorMessage;
        }
    }
}
