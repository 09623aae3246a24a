/*
 * Turns App Center push notifications on and off for the device, and registers or unregisters the
 * device with the server through the web API caller. The constructor starts CheckStatus, which
 * reads the App Center install id and the push state together and caches them in _installId and
 * IsEnabled. Enable and Disable each return early when push is already in the state they want.
 * Otherwise they send a DeviceBM built from the current account and the cached install id. Errors
 * are logged through Auditor and are not thrown to the caller.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using App.Common.WebApi;
using App3.DataAccess;
using App3.DataAccess.ServiceModels;
using App3.Interfaces;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Push;
using Xamarin.Forms;

namespace App3.Helpers
{
    public class PushSupport : IPushSupport
    {
        private readonly IWebApiCaller<IApi> _apiCaller;
        private readonly IAccountHelper _accountHelper;
        /// <summary>
        /// Null until CheckStatus has finished; until then devices are sent with an empty
        /// InstallId.
        /// </summary>
        private Guid? _installId;

        public bool IsEnabled { get; private set; }

        public PushSupport(IWebApiCaller<IApi> apiCaller, IAccountHelper accountHelper)
        {
            _apiCaller = apiCaller;
            _accountHelper = accountHelper;

            CheckStatus();
        }

        public async Task<bool> CheckStatus()
        {
            // Both calls start before either is awaited so they run together; reading Result below
            // does not block because WhenAll has already completed.
            var installIdTask = AppCenter.GetInstallIdAsync();
            var isEnabledTask = Push.IsEnabledAsync();

            await Task.WhenAll(installIdTask, isEnabledTask);

            this._installId = installIdTask.Result;
            this.IsEnabled = isEnabledTask.Result;

            return this.IsEnabled;
        }

        public async Task Enable()
        {
            if (await Push.IsEnabledAsync())
                return;

            AppCenter.Start(typeof(Push));
            await Push.SetEnabledAsync(true);

            try
            {
                // A missing install id is sent as an empty string rather than left null.
                var device = new DeviceBM
                {
                    AccountId = _accountHelper.AccountId,
                    UserName = _accountHelper.UserName,
                    InstallId = _installId.HasValue ? _installId.Value.ToString() : string.Empty,
                    OS = Xamarin.Forms.Device.RuntimePlatform,
                    IsActive = true
                };

                // A failed call answers false, so a registration the server did not take goes to
                // the catch below.
                if (!await _apiCaller.CallMethodAsync<bool>((a) => a.RegisterDevice(device), true, false))
                    throw new InvalidOperationException("The device was not registered for push.");

                // Only set once the server has registered the device, so a failed registration
                // leaves IsEnabled false.
                this.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Failures are logged and push is turned back off locally, so IsEnabled and the
                // push state both stay false and a later Enable call can retry.
                Auditor.LogError(ex);
                await Push.SetEnabledAsync(false);
            }
        }

        public async Task Disable()
        {
            if (!await Push.IsEnabledAsync())
                return;

            Push.SetEnabledAsync(false);

            try
            {
                DeviceBM device = new DeviceBM()
                {
                    AccountId = _accountHelper.AccountId,
                    UserName = _accountHelper.UserName,
                    InstallId = _installId.HasValue ? _installId.Value.ToString() : string.Empty,
                    OS = Device.RuntimePlatform,
                    IsActive = true
                };

                // IsEnabled becomes false once this call returns without throwing, whatever bool
                // it answers; a thrown error is logged and leaves IsEnabled as it was.
                await _apiCaller.CallMethodAsync<bool>((a) => a.UnRegisterDevice(device), true, false);

                this.IsEnabled = false;
            }
            catch (Exception ex)
            {
                Auditor.LogError(ex);
            }
        }
    }
}
