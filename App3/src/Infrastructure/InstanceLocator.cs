namespace App3.Infrastructure
{
    using App3.ViewModels;

    /// <summary>
    /// The application resource "Locator": pages bind to the shared view model as
    /// {Binding Main, Source={StaticResource Locator}}.
    /// </summary>
    public class InstanceLocator
    {
        /// <summary>
        /// Each start of the app begins with a new shared view model; its constructor makes itself
        /// the instance, as Logout's does.
        /// </summary>
        public InstanceLocator()
        {
            new MainViewModel();
        }

        public MainViewModel Main
        {
            get { return MainViewModel.GetInstance(); }
        }
    }
}
