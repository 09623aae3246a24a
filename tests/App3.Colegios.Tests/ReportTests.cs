/*
 * Exercises the citizen-report screens of the colegios app, starting each test on the report list
 * of the anonymous reporter. `Lleno` fills a new report with a sender, a camera photo, a gallery
 * photo, the map location and an address, then saves it. Tests then check the report's JSON row on
 * the device through `Guardado` and `Local`, and what the stub `Servidor` received on sending. The
 * phone's location comes from an environment variable set before the phone starts.
 */
using System;
using System.IO;
using System.Linq;
using DeviceStub;
using Newtonsoft.Json.Linq;
using TestSupport;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// The anonymous citizen's reports: a new report, its photos, location and sender, saving it on
    /// the device, sending it and reopening it.
    /// </summary>
    public class ReportTests : ColegiosPhone
    {
        /// <summary>
        /// A new phone is started for each test, because xUnit builds a new instance of the class
        /// for every test.
        /// </summary>
        readonly Phone _phone;

        public ReportTests()
        {
            // This has to be set before `Phone.Start`, since the map step in `Lleno` expects these
            // coordinates.
            Environment.SetEnvironmentVariable("APP3_LOCATION", "19.4517,-70.697");
            _phone = Phone.Start("colegios");
            _phone.Run("tap Reporte ciudadano");
            _phone.Run("tap Mis Reportes");
        }

        /// <summary>
        /// Parses the `Json` column of the `ReporteJson` row with this id; the row must exist or
        /// the query yields no text to parse.
        /// </summary>
        JObject Guardado(int id = 1) => JObject.Parse(Local<string>("select Json from ReporteJson where Id = ?", id));

        /// <summary>A new report with its sender, two photos (camera and gallery) and the phone's location.</summary>
        string Lleno()
        {
            // Each call opens a new report, so a draft created earlier in the test keeps its own
            // row.
            _phone.Run("tap Nuevo reporte");
            _phone.Run("type Nombre Rosa Vidal");
            _phone.Run("type Correo rosa@correo.test");
            _phone.Run("type Teléfono 8095551234");
            // The first photo comes from the camera and the second from the gallery; both end up
            // as image sources on the page.
            _phone.Run("tap Tomar foto 1");
            _phone.Run("tap Agregar foto");
            _phone.Run("tap Galería 2");
            _phone.Run("tap Ubicación en el mapa");
            _phone.Run("tap Seleccionar ubicación");
            _phone.Run("type Dirección Calle 8 # 4");
            return _phone.Run("tap Guardar");
        }

        [Fact]
        public void ANewReportIsStoredOnTheDevice()
        {
            // The list starts empty on every test.
            Assert.Contains("Label: No hay reportes", _phone.Screen());
            var screen = _phone.Run("tap Nuevo reporte");

            Assert.Equal("EditReportPage", _phone.CurrentPage.GetType().Name);
            Assert.Contains("Label: No asignado", screen);
            // Opening a new report already writes row 1, unsent, with local id 1, before anything
            // is typed.
            Assert.False(Local<bool>("select Send from ReporteJson where Id = 1"));
            Assert.Equal(1, (int)Guardado()["IdLocal"]);
            screen = _phone.Run("back");
            Assert.Contains("List (1):\n  - No asignado | ", screen);
            Assert.DoesNotContain("No hay reportes", screen);
        }

        [Fact]
        public void AReportTakesPhotosALocationAndItsSender()
        {
            var screen = Lleno();

            Assert.Contains("Entry \"Nombre\": Rosa Vidal\nEntry \"Correo\": rosa@correo.test\nEntry \"Teléfono\": 8095551234\nEntry \"Dirección\": Calle 8 # 4\nLabel: 19.4517\nLabel: -70.697\n", screen);
            // Both photos render as stream image sources, and `Borrar 2` removes only the second.
            Assert.Equal(2, screen.Split('\n').Count(l => l == "Image: StreamImageSource"));

            Assert.Single(_phone.Run("tap Borrar 2").Split('\n'), l => l == "Image: StreamImageSource");
        }

        [Fact]
        public void ASavedReportKeepsItsFieldsOnTheDevice()
        {
            Lleno();

            // Saving again shows the confirmation.
            Assert.Contains("El reporte fue guardado", _phone.Run("tap Guardar"));

            var guardado = Guardado();
            Assert.Equal(("Rosa Vidal", "Calle 8 # 4", 19.4517), ((string)guardado["NombreRemitente"], (string)guardado["Direccion"], (double)guardado["CoordenadaX"]));
            // The path check uses the platform separator, so it matches on any operating system.
            Assert.Contains("ReportesCiu" + Path.DirectorySeparatorChar + "Reporte1", (string)guardado["UrlImg1"]);
            // The stored gallery file must hold exactly the `Foto` bytes the phone was given.
            Assert.Equal(Foto, File.ReadAllBytes((string)guardado["UrlImg2"]));
            Assert.False(Local<bool>("select Send from ReporteJson where Id = 1"));
        }

        [Fact]
        public void ASentReportReachesTheServerWithItsPhotos()
        {
            Lleno();

            // `Esperar` is used for sending; its returned text must hold the sent confirmation.
            Assert.Contains("Su reporte fue enviado", Esperar(_phone, "Alert", "tap Enviar"));
            var screen = _phone.Run("answer Aceptar");

            var enviado = Assert.Single(Servidor.Reportes);
            // The device id sent is the machine name, and the keys arrive in lower case.
            Assert.Equal(("Rosa Vidal", Environment.MachineName, "Calle 8 # 4", -70.697), ((string)enviado["nombreremitente"], (string)enviado["iddevice"], (string)enviado["direccion"], (double)enviado["coordenaday"]));
            Assert.Equal(new[] { "Reporte1.jpg", "Reporte2.jpg" }, Servidor.Uploads.Select(u => u.name));
            // Each photo is linked to report 1 by its number, matching the upload names above.
            Assert.Equal(new[] { (1, "1"), (1, "2") }, Servidor.MediosReportes.Select(m => (m.reporte, m.imagen)));
            Assert.True(Local<bool>("select Send from ReporteJson where Id = 1 and IdGlobal = 1"));
            Assert.Equal("RC-0001", (string)Guardado()["Identificador"]);
            Assert.Contains("Label: Enviados\nList (1):\n  - RC-0001 | ", screen);
        }

        [Fact]
        public void AReportWhoseSendFailedStaysInProcessAndIsSentLater()
        {
            var servidor = Environment.GetEnvironmentVariable("APP3_SERVER");
            // The server is pointed at a local address on which sending is expected to fail, only
            // while the report is filled in; the saved value is restored afterwards.
            StubServerHost.Use("http://127.0.0.1:1/");
            Lleno();
            StubServerHost.Use(servidor);

            Assert.Contains("Alert \"Error\"", Esperar(_phone, "Alert", "tap Enviar"));
            _phone.Run("answer Aceptar");
            Assert.False(Local<bool>("select Send from ReporteJson where Id = 1"));

            _phone.Run("back");
            // The unsent report stays under its unassigned label, and sending it again from the
            // list succeeds.
            _phone.Run("tap No asignado");
            Esperar(_phone, "Alert", "tap Enviar");
            Assert.Contains("Label: Enviados\nList (1):\n  - RC-0001 | ", _phone.Run("answer Aceptar"));
        }

        [Fact]
        public void AReopenedSentReportIsSavedOverItselfNotOverADraft()
        {
            // An empty draft is created first, so the filled report gets row 2.
            _phone.Run("tap Nuevo reporte");
            _phone.Run("back");
            Lleno();
            Esperar(_phone, "Alert", "tap Enviar");
            _phone.Run("answer Aceptar");

            _phone.Run("tap RC-0001");
            _phone.Run("tap Guardar");

            // Saving the reopened sent report rewrites row 2 and leaves the draft in row 1
            // untouched.
            Assert.Null((string)Guardado(1)["NombreRemitente"]);
            Assert.Equal("Rosa Vidal", (string)Guardado(2)["NombreRemitente"]);
        }

        [Fact]
        public void AReportIsNotSentWithoutPhotoSenderOrPlaceOrOffline()
        {
            // Sending checks the fields in a fixed order: photo, then sender name, then location,
            // then connection. Each alert must be answered before the next try.
            _phone.Run("tap Nuevo reporte");
            Assert.Contains("Seleccione o tome un fotografía", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            _phone.Run("tap Tomar foto 1");
            Assert.Contains("Ingrese el nombre del remitente", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            _phone.Run("type Nombre Rosa Vidal");
            _phone.Run("type Correo rosa@correo.test");
            _phone.Run("type Teléfono 8095551234");
            Assert.Contains("Registre una localización por Coordenadas o Dirección", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            _phone.Run("type Dirección Calle 8 # 4");
            // Everything else is valid here, so only the missing connection stops the send;
            // nothing reaches the server and the row stays unsent.
            Offline(true);

            Assert.Contains("Esta operación sólo se puede efectuar con conexión a internet.", _phone.Run("tap Enviar"));
            Assert.Empty(Servidor.Reportes);
            Assert.False(Local<bool>("select Send from ReporteJson where Id = 1"));
        }

        [Fact]
        public void ASavedReportReopensWithItsPhotos()
        {
            Lleno();
            _phone.Run("tap Guardar");
            _phone.Run("answer Aceptar");
            _phone.Run("back");

            // Reopening from the list loads the saved fields and both photos back into the edit
            // page.
            var screen = _phone.Run("tap No asignado");

            Assert.Equal("EditReportPage", _phone.CurrentPage.GetType().Name);
            Assert.Contains("Entry \"Nombre\": Rosa Vidal", screen);
            Assert.Equal(2, screen.Split('\n').Count(l => l == "Image: StreamImageSource"));
        }
    }
}
