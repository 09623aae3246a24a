// Stand-in for Acr.UserDialogs: its alert is shown as a Xamarin.Forms alert on the app's main page, which
// the phone (stubs/Device) draws.
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void Alert(string message, string title = null, string okText = null);
    }

    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        public void Alert(string message, string title = null, string okText = null) =>
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage.DisplayAlert(title, message, okText ?? "OK"));
    }
}
