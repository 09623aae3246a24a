/*
 * Shows a tutorial page that, on Android, lays out its carousel control once, on the first size
 * allocation wider than 100.
 */
using App3.Helpers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpTutorial : ContentPage
    {
        public bool FirstRun { get; set; }
        public HelpTutorial()
        {
            try
            {
                InitializeComponent();

                FirstRun = true;
            }
            catch (Exception handledEx)
            {
                // If InitializeComponent throws, FirstRun stays false, so OnSizeAllocated never
                // lays out the carousel.
                Auditor.LogError(handledEx);
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            if (FirstRun && width > 100 && Device.RuntimePlatform == "Android")
            {
                // For example, width 400 gives a rectangle at x 90, 300 wide and 55 high.
                CarouselControl.Layout(new Rectangle(90, 0, width - 100, 55));
                FirstRun = false;
            }

            base.OnSizeAllocated(width,height);
        }
    }
}
