/*
 * Loads the page's XAML markup in the constructor, logging any exception rather than letting page
 * construction fail.
 */
using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class HelpHowItWorks
    {
        public HelpHowItWorks()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                Helpers.Auditor.LogError(e);
            }
        }
    }
}
