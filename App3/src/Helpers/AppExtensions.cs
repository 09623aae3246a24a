using System;
using System.Threading.Tasks;
using Prism.Navigation;

namespace App3.Helpers
{
    public static class FeatureFlags
    {
        /// <summary>
        /// Turning the phone to landscape shows the card full screen (HorizontalCard).
        /// </summary>
        public static bool UseRotationCard { get; set; } = true;
    }

    public static class AppExtensions
    {
        public static void LogError(this Exception e) => Auditor.LogError(e);

        /// <summary>
        /// Navigation with the modal flag named isModal.
        /// </summary>
        public static Task NavigateAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null, bool? isModal = null, bool animated = true) =>
            navigationService.NavigateAsync(name, parameters, isModal, animated);

        public static Task GoBackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool? isModal = null, bool animated = true) =>
            navigationService.GoBackAsync(parameters, isModal, animated);
    }
}
