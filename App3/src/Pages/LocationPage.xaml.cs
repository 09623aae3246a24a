/*
 * Puts the shared view model's pins on the map and centres it on the first pin or on a fixed
 * fallback. Select asks DataService for the cadastral records at the map's centre, copies the
 * first match's id, coordinates and municipality into the current evaluation's building, then runs
 * that evaluation's location check command.
 */
using System;
using App3.Services;
using App3.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace App3.Pages
{
    /// <summary>
    /// The cadastral map: it shows the downloaded cadastral points and takes the building nearest
    /// the map's centre as the evaluated one.
    /// </summary>
    public partial class LocationPage : ContentPage
    {
        MainViewModel mainViewModel;

        public LocationPage()
        {
            InitializeComponent();
            mainViewModel = MainViewModel.GetInstance();
            // Must run before the loop, which reads Pins straight after.
            mainViewModel.LoadLocalizacions();
            foreach (Pin pin in mainViewModel.Pins)
            {
                Map.Pins.Add(pin);
            }
            // With no pins the map falls back to a fixed position; either way it shows a half-mile
            // radius.
            Position start = mainViewModel.Pins.Count > 0 ? mainViewModel.Pins[0].Position : new Position(6.2270602, -75.6095476);
            Map.MoveToRegion(MapSpan.FromCenterAndRadius(start, Distance.FromMiles(0.5)));
        }

        async void SelectClicked(object sender, EventArgs e)
        {
            var found = new DataService().GetLocalizacionsFromPoint(Map.GetMapCenterLocation());
            if (found.Count == 0)
            {
                await new DialogService().ShowMessage("Advertencia", "No hay edificios catastrales en este punto");
                return;
            }
            mainViewModel.CurrentEvaluation.Edificio.IdCatastral = found[0].IdCatastral;
            mainViewModel.CurrentEvaluation.Edificio.Latitud = found[0].GpsX;
            mainViewModel.CurrentEvaluation.Edificio.Longitud = found[0].GpsY;
            mainViewModel.CurrentEvaluation.Edificio.Municipio_id = found[0].Municipio_id;
            // Runs last so the command sees the building fields just set.
            mainViewModel.CurrentEvaluation.CheckLocationPageCommand.Execute(null);
        }
    }
}
