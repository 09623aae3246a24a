using Xamarin.Essentials;

namespace App3.Helpers
{
    /// <summary>
    /// The student portal's session, kept in the app's preferences: the access token, the student's id
    /// and the credentials that signed in.
    /// </summary>
    public static class Settings
    {
        public static string AccessToken
        {
            get => Preferences.Get(nameof(AccessToken), string.Empty);
            set => Preferences.Set(nameof(AccessToken), value);
        }

        public static string StudentID
        {
            get => Preferences.Get(nameof(StudentID), string.Empty);
            set => Preferences.Set(nameof(StudentID), value);
        }

        public static string Username
        {
            get => Preferences.Get(nameof(Username), string.Empty);
            set => Preferences.Set(nameof(Username), value);
        }

        public static string Password
        {
            get => Preferences.Get(nameof(Password), string.Empty);
            set => Preferences.Set(nameof(Password), value);
        }
    }
}
