/*
 * Code-behind for a content page with compiled XAML that only loads its layout.
 */
using App3.Helpers;
using App3.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App3.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalgreensFinish : ContentPage
    {
        public WalgreensFinish()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                e.LogError();
            }
        }
    }
}
