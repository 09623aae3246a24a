/*
 * Builds in code a map page for picking a building's location. A "+" label sits over the map
 * center. "Seleccionar ubicación" pins that center and records it, and "Guardar" writes it to the
 * current evaluation's Edificio and pops back. On construction, Locator checks connectivity, shows
 * the building's saved point if it has nonzero coordinates, and otherwise recenters on the device
 * position. The latitude and longitude fields hold the pending point, with 0 meaning none chosen.
 */
using App3.Controls;
using App3.Services;
using App3.ViewModels;
using Plugin.Geolocator;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace App3.Pages
{
    public partial class GeolocationMapEvaluationPage : ContentPage
    {
        public Button SelectPoint { get; set; }
        public Button CheckLocation { get; set; }
        public Label MainLabel { get; set; }
        /// <summary>
        /// Created by CreateView; SelectPoint_Clicked reads its visible center through
        /// GetMapCenterLocation.
        /// </summary>
        public ExtendedMap Map { get; set; }
        private DialogService dialogService { get; set; }
        private NetService netService { get; set; }
        private MainViewModel mainViewModel;
        /// <summary>
        /// Pending point: a latitude or longitude of exactly 0 is treated as unset, both here and
        /// on a saved Edificio.
        /// </summary>
        private double latitude;
        private double longitude;

        public GeolocationMapEvaluationPage()
        {
            InitializeComponent();
            this.dialogService = new DialogService();
            this.netService = new NetService();
            mainViewModel = MainViewModel.GetInstance();
            this.latitude = 0;
            this.longitude = 0;
            // CreateView starts Locator, which reads the current evaluation from mainViewModel and
            // may load its saved point at once, so the view model and the cleared point come first.
            CreateView();
        }

        private void CreateView()
        {
            CheckLocation = new Button { VerticalOptions = LayoutOptions.End, Text = "Guardar" };
            SelectPoint = new Button { Text = "Seleccionar ubicación" };

            CheckLocation.Clicked += CheckLocation_Clicked;
            SelectPoint.Clicked += SelectPoint_Clicked;

            Map = new ExtendedMap
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsShowingUser = true,
                MapType = MapType.Hybrid
            };

            // Initial camera at a fixed position with a half-mile radius; Locator moves it once a
            // saved point or a device fix is available.
            var position = new Position(6.2270602, -75.6095476);
            Map.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMiles(0.5)));

            // A single-cell grid stacks the "+" label on top of the map at its center, marking the
            // point SelectPoint will take.
            var stackLayoutMap = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } },
                ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } }
            };

            stackLayoutMap.Children.Add(Map, 0, 0);
            stackLayoutMap.Children.Add(new Label
            {
                Text = "+",
                FontSize = 18,
                TextColor = Color.DarkRed,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            }, 0, 0);

            var stackLayoutActionButtons = new StackLayout
            {
                VerticalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Children = { CheckLocation, SelectPoint }
            };

            // Assigning Content here replaces whatever InitializeComponent set up.
            Content = new StackLayout
            {
                Children = { stackLayoutMap, stackLayoutActionButtons }
            };

            // Locator is async void, so CreateView and the constructor return before the location
            // lookup finishes.
            Locator();
        }

        private void SelectPoint_Clicked(object sender, EventArgs e)
        {
            // The map's visible center, the spot under the "+" overlay, becomes the only pin.
            Position coord = Map.GetMapCenterLocation();
            Map.Pins.Clear();
            Map.Pins.Add(new Pin
            {
                Position = coord,
                Label = "Su reporte sará registrado con esta ubicación",
                Type = PinType.SavedPin
            });
            // Kept for Guardar; until this runs or Locator loads a saved point, both stay 0 and
            // saving is refused.
            this.latitude = coord.Latitude;
            this.longitude = coord.Longitude;
        }

        public async void CheckLocation_Clicked(object sender, EventArgs e)
        {
            // Either coordinate at 0 counts as no selection.
            if (this.latitude == 0 || this.longitude == 0)
                await dialogService.ShowMessage("Error", "Seleccione un punto del mapa");
            else
            {
                // Saves the chosen point on the building of the current evaluation.
                this.mainViewModel.CurrentEvaluation.Edificio.Longitud = this.longitude;
                this.mainViewModel.CurrentEvaluation.Edificio.Latitud = this.latitude;
                // goPreviusPage is async void, so this returns before the pop completes.
                this.goPreviusPage();
            }
        }

        private async void goPreviusPage()
        {
            await App.Navigator.PopAsync();
        }

        private async void Locator()
        {
            try
            {
                // Without a connection the page warns and pops itself, and nothing below runs.
                if (!netService.IsConnected())
                {
                    await dialogService.ShowMessage("Advertencia", "Debe estar conectado a internet para acceder al mapa");
                    await App.Navigator.PopAsync();
                }
                else
                {
                    bool marked = false;
                    // Si el edificio ya tiene una posición, se marca
                    if (this.mainViewModel.CurrentEvaluation.Edificio.Longitud != 0 && this.mainViewModel.CurrentEvaluation.Edificio.Latitud != 0)
                        marked = true;

                    // A saved point is copied into the pending fields so Guardar works without
                    // reselecting, then pinned and zoomed to a 0.1-mile radius.
                    if (marked)
                    {
                        this.longitude = this.mainViewModel.CurrentEvaluation.Edificio.Longitud;
                        this.latitude = this.mainViewModel.CurrentEvaluation.Edificio.Latitud;
                        var position = new Position(this.latitude, this.longitude);
                        Map.Pins.Clear();
                        Map.Pins.Add(new Pin
                        {
                            Position = position,
                            Label = "Su reporte sará registrado con esta ubicación",
                            Type = PinType.SavedPin
                        });
                        Map.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMiles(0.1)));
                    }

                    var locator = CrossGeolocator.Current;

                    if (locator.IsGeolocationEnabled)
                    {
                        // Desired accuracy of 50, in the Geolocator plugin's meters.
                        locator.DesiredAccuracy = 50;

                        // Any exception while getting the fix is caught below and shown as an
                        // error dialog.
                        var position = await locator.GetPositionAsync(10000);
                        // The device fix only moves the camera, and only when no saved point was
                        // shown; it never adds a pin or sets the pending coordinates.
                        var positionGoogle = new Position(position.Latitude, position.Longitude);
                        // Si es marcado, no se requiere mover la camara
                        if(!marked)
                            Map.MoveToRegion(MapSpan.FromCenterAndRadius(positionGoogle, Distance.FromMiles(0.1)));
                    }
                    else
                        await dialogService.ShowMessage("Advertencia", "Active la geolocalización en su dispositivo para cargar su posición");
                }
            }
            catch (Exception ex)
            {
                // Every failure in Locator is reported by its message, and the page stays open.
                await dialogService.ShowMessage("Error", ex.Message);
            }
        }

        private async void Pin_Clicked(object sender, System.EventArgs eventArgs)
        {
            Pin pin = sender as Pin;

            // Shows the pin's label and address; with a sender that is not a Pin, both are null.
            await DisplayAlert(pin?.Label, pin?.Address, "Ok");
        }

        private async void Map_Clicked(object sender, System.EventArgs eventArgs)
        {
            // Shows a fixed alert and ignores which button is chosen.
            await DisplayAlert("Bien", "Ok", "Cancel");
        }
    }
}
