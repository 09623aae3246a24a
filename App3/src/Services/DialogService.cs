/*
 * Shows alerts on whatever page is currently the app's main page; one only waits for
 * acknowledgement, the other returns the user's choice.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.Services
{
    /// <summary>
    /// Alerts shown over the current main page.
    /// </summary>
    public class DialogService
    {
        public async Task ShowMessage(string title, string message)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, "Aceptar");
        }

        public async Task<bool> ShowMessageBool(string title, string message)
        {
            // True when the user taps "Sí", false for "No".
            return await Application.Current.MainPage.DisplayAlert(title, message, "Sí", "No");
        }
    }
}
