/*
 * Shows an alert on the application's current main page and runs the optional callback only after
 * the user has closed it.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.Service
{
    /// <summary>
    /// IDialogService over the main page's alert.
    /// </summary>
    public class DialogService : IDialogService
    {
        public async Task ShowMessage(string message, string title, string buttonText, Action afterHideCallback)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, buttonText);
            afterHideCallback?.Invoke();
        }
    }
}
