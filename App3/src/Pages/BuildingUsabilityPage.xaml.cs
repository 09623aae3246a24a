/*
 * Builds the building usability page from XAML; no other logic.
 */
using Xamarin.Forms;

namespace App3.Pages
{
    public partial class BuildingUsabilityPage : ContentPage
    {
        public BuildingUsabilityPage()
        {
            InitializeComponent();
        }
    }
}
