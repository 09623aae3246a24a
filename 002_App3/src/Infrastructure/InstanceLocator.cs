namespace App3.Infrastructure
{
    using App3.ViewModels;

    /// <summary>
    /// The application resource "Locator": pages bind to the shared view model as
    /// {Binding Main, Source={StaticResource Locator}}.
    /// </summary>
    public class InstanceLocator
    {
        public MainViewModel Main
        {
            get { return MainViewModel.GetInstance(); }
        }
    }
}
