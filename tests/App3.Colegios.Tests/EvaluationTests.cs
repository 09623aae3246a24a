/*
 * Drives the school-evaluation app through its Phone driver, signed in as an evaluator, on
 * evaluation pages the app reaches only through NavigationService. Helpers open those pages, fill
 * and validate steps, and read the saved evaluation back from the local SQLite database as JSON.
 * Assertions check screen text, local rows and what the server recorded (Inspecciones, Uploads,
 * MediosEdificio). xUnit builds a new instance for each test, so each one starts with its own
 * server state, data directory and sign-in.
 */
using System;
using System.Linq;
using DeviceStub;
using Newtonsoft.Json.Linq;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// An evaluator's building evaluations, whose pages the app opens only through NavigationService:
    /// the cadastral database download, a quick or detailed evaluation, locating the building, its
    /// steps, saving, sending, reopening, and the PDF and status-map pages.
    /// </summary>
    public class EvaluationTests : ColegiosPhone
    {
        readonly Phone _phone;

        /// <summary>
        /// Every test starts from the index page, already signed in.
        /// </summary>
        public EvaluationTests() => _phone = Ingresar("ana@evalua.test", "ana2019");

        /// <summary>
        /// Parses the stored Json of one evaluation, by default Id 1, the first one created in the
        /// test's data directory. Each call reads the row afresh, so a read after Guardar sees the
        /// saved values.
        /// </summary>
        JObject Guardada(int id = 1) => JObject.Parse(Local<string>("select Json from EvaluationJson where Id = ?", id));

        /// <summary>
        /// Waits up to 15 s for the completion message, because the parts arrive from the server
        /// late. It then dismisses the alert and leaves the page, returning the screen that showed
        /// the message.
        /// </summary>
        string Catastro()
        {
            Abrir(_phone, "DataBasePage");
            var screen = Esperar(_phone, "Se ha cargado toda la base de datos catastral", "tap Descargar");
            _phone.Run("answer Aceptar");
            _phone.Run("back");
            return screen;
        }

        /// <summary>
        /// Nueva() and Nueva("Detallada") bind here, not to the base's static Nueva, which takes a
        /// Phone. The result is the step menu of the new evaluation.
        /// </summary>
        string Nueva(string tipo = "Rápida")
        {
            Abrir(_phone, "SelectTypeEvaluationPage");
            return _phone.Run("tap " + tipo);
        }

        /// <summary>Opens a step of the evaluation, fills it and validates it.</summary>
        string Paso(string paso, params string[] commands)
        {
            _phone.Run("tap " + paso);
            foreach (var command in commands)
                _phone.Run(command);
            // Validar comes last, so the returned screen shows any refusal alert, as the building
            // step does without a name.
            return _phone.Run("tap Validar");
        }

        /// <summary>A new evaluation of this type with every step validated, located by hand; the step menu.</summary>
        void Completa(string tipo = "Rápida")
        {
            Nueva(tipo);
            // Localización opens a submenu of ways to locate the building; the back after the
            // manual step returns to the step menu before the next step.
            _phone.Run("tap Localización");
            Paso("Registro de datos manual", "type Dirección Calle 3 # 12");
            _phone.Run("back");
            Paso("Identificación de la evaluación", "pick Tipo de desastre Sismo");
            Paso("Identificación del edificio", "type Nombre del edificio Torre Sur");
            Paso("Descripción del edificio", "type Pisos 3");
            // This step needs no input, only validation.
            Paso("riesgos externos");
            Paso("daños en el edificio", "type Daño global Moderado");
            Paso("Habitabilidad", "pick Habitabilidad R1");
            Paso("Acciones recomendadas", "type Acciones recomendadas y medidas de seguridad Apuntalar");
            // The photo comes from the file the base class names in APP3_PHOTO.
            Paso("Fotografías", "tap Tomar foto");
        }

        [Fact]
        public void TheCadastralDatabaseIsDownloadedInItsParts()
        {
            var screen = Catastro();

            // The test expects the full download to leave 5 cadastral rows, the part counter at
            // 378 and the upload flag set.
            Assert.Contains("Label: 100%", screen);
            Assert.Equal(5, Local<int>("select count(*) from Localizacion"));
            Assert.Equal(378, Local<int>("select PartDownloadDB from Options"));
            Assert.True(Local<bool>("select IsUploadDB from Options"));
        }

        [Fact]
        public void AStoppedDownloadResumesAtItsLastPart()
        {
            Abrir(_phone, "DataBasePage");
            // Runs on the server side before the answer to part 100. It clears itself so it fires
            // once, hands the stop and its confirmation to the phone's loop, and waits up to 5 s
            // for IsDownloading to drop. This way part 100's answer lands after the stop.
            AlPedir = ruta =>
            {
                if (ruta.EndsWith("/localizacions/1/100"))
                {
                    AlPedir = null;
                    _phone.Loop.Send(_ => { _phone.Driver.Tap("Detener"); _phone.Driver.Answer("Aceptar"); }, null);
                    System.Threading.SpinWait.SpinUntil(() => !ViewModels.MainViewModel.GetInstance().NewDataBase.IsDownloading, 5000);
                }
            };
            _phone.Run("tap Descargar");

            // The stop leaves the Descargar button on screen and progress at 26%, with the counter
            // kept at part 100 and two rows stored.
            Assert.Contains("Label: 26%", Esperar(_phone, "Button: Descargar\n"));
            Assert.Equal((100, 2), (Local<int>("select PartDownloadDB from Options"), Local<int>("select count(*) from Localizacion")));
            Assert.False(Local<bool>("select IsUploadDB from Options"));

            var pedidas = new System.Collections.Generic.List<string>();
            // From here on, every path reaching the server is recorded, in order.
            AlPedir = pedidas.Add;
            Assert.Contains("Se ha cargado toda la base de datos catastral", Esperar(_phone, "Alert", "tap Continuar"));
            // Continuar resumes at the part after the stored counter, 101, not from the start.
            Assert.EndsWith("/localizacions/1/101", pedidas.First(r => r.Contains("/localizacions/")));
            Assert.Equal((378, 5), (Local<int>("select PartDownloadDB from Options"), Local<int>("select count(*) from Localizacion")));
        }

        [Fact]
        public void ANewEvaluationIsStoredAndOpensTheStepsOfItsType()
        {
            var screen = Nueva("Detallada");

            Assert.Equal("EvaluationMenuPage", _phone.CurrentPage.GetType().Name);
            // A detailed evaluation's step menu includes the damage step, with its text as the app
            // shows it.
            Assert.Contains("- 5. Evaluación de daños en el edificios\n", screen);
            Assert.False(Local<bool>("select Send from EvaluationJson where Id = 1 and IdUser = 1"));
            // The saved JSON already holds type 2 for Detallada, evaluator 1 and group 1 before
            // any step is filled.
            Assert.Equal((2, 1, 1), ((int)Guardada()["tipoevaluacion_id"], (int)Guardada()["evaluador_id"], (int)Guardada()["grupo_id"]));
        }

        [Fact]
        public void TheBuildingIsLocatedByItsCadastralIdOrByHand()
        {
            Catastro();
            Nueva();
            _phone.Run("tap Localización");
            _phone.Run("tap Identificación catastral");
            _phone.Run("type Identificación catastral 99-999");
            // An unknown cadastral id is refused, and so is validation with nothing located yet.
            Assert.Contains("No se encontró esta identificación catastral", _phone.Run("tap Buscar"));
            _phone.Run("answer Aceptar");
            Assert.Contains("Registre la dirección o las coordenadas del edificio", _phone.Run("tap Validar"));
            _phone.Run("answer Aceptar");
            _phone.Run("type Identificación catastral 13-002-0301");
            // A known id fills the id and its coordinates from the downloaded cadastral rows.
            Assert.Contains("Label: 13-002-0301\nLabel: 19.2221\nLabel: -70.529", _phone.Run("tap Buscar"));
            _phone.Run("tap Validar");

            _phone.Run("tap Registro de datos manual");
            _phone.Run("type Barrio Centro");
            _phone.Run("pick Municipio Moca");
            _phone.Run("tap Validar");
            _phone.Run("back");
            // The cadastral lookup and the manual registration both end up in the saved edificio,
            // with the municipality picked by name and stored as its id, 3.
            _phone.Run("tap Guardar");

            var edificio = Guardada()["edificio"];
            Assert.Equal(("13-002-0301", 19.2221, -70.529, "Centro", 3), ((string)edificio["idcatastral"], (double)edificio["latitud"], (double)edificio["longitud"], (string)edificio["barrio"], (int)edificio["municipio_id"]));
        }

        [Fact]
        public void TheBuildingIsLocatedOnTheFreeOrTheCadastralMap()
        {
            // This sets the device location that the free map's selection uses. It is cleared
            // again for each test by the base constructor.
            Environment.SetEnvironmentVariable("APP3_LOCATION", "19.5012,-70.6543");
            Catastro();
            Nueva();
            _phone.Run("tap Localización");
            _phone.Run("tap Geolocalización");
            _phone.Run("tap Seleccionar ubicación");
            _phone.Run("tap Guardar");
            _phone.Run("back");
            _phone.Run("tap Guardar");
            _phone.Run("answer Aceptar");
            Assert.Equal((19.5012, -70.6543), ((double)Guardada()["edificio"]["latitud"], (double)Guardada()["edificio"]["longitud"]));
            _phone.Run("tap Localización");
            _phone.Run("tap Geolocalización");
            // After reopening, a save without a new selection is accepted, since the saved point
            // is kept.
            Assert.DoesNotContain("Seleccione un punto del mapa", _phone.Run("tap Guardar"));
            _phone.Run("back");

            _phone.Run("tap Localización");
            _phone.Run("tap Mapa catastral");
            _phone.Run("tap Seleccionar edificio");
            _phone.Run("back");
            _phone.Run("tap Guardar");

            var edificio = Guardada()["edificio"];
            // Choosing a building on the cadastral map replaces the free map's point with that
            // building's id, latitude and municipality.
            Assert.Equal(("25-001-0101", 19.4517, 1), ((string)edificio["idcatastral"], (double)edificio["latitud"], (int)edificio["municipio_id"]));
        }

        [Fact]
        public void TheCadastralToolsNeedTheirDatabaseAndTheMapsAndTheDownloadAConnection()
        {
            Nueva();
            _phone.Run("tap Localización");
            Assert.Contains("Debe descargar la base de datos catastral para usar esta herramienta.", _phone.Run("tap Identificación catastral"));
            _phone.Run("answer Aceptar");
            // Both cadastral tools refuse to open until the cadastral database has been
            // downloaded.
            Assert.Contains("Debe descargar la base de datos catastral para usar esta herramienta", _phone.Run("tap Mapa catastral"));
            _phone.Run("answer Aceptar");
            // Sets APP3_OFFLINE; the base's Dispose turns it off again.
            Offline(true);

            Assert.Contains("Debe estar conectado a internet para usar esta herramienta", _phone.Run("tap Geolocalización"));
            _phone.Run("answer Aceptar");
            Abrir(_phone, "DataBasePage");
            Assert.Contains("Debe estar conectado a internet para cargar la base de datos", _phone.Run("tap Descargar"));
            _phone.Run("answer Aceptar");
            // While offline, Continuar is refused just as Descargar is.
            Assert.Contains("Debe estar conectado a internet para cargar la base de datos", _phone.Run("tap Continuar"));
        }

        [Fact]
        public void ASavedEvaluationKeepsItsStepsOnTheDevice()
        {
            Nueva();
            Paso("Identificación de la evaluación", "pick Tipo de desastre Otro", "type Otro desastre Tsunami");
            Paso("Identificación del edificio", "type Nombre del edificio Torre Sur");

            Assert.Contains("La evaluación fue guardada localmente", _phone.Run("tap Guardar"));

            // The disaster type "Otro" keeps its free-text name alongside it.
            Assert.Equal(("Otro", "Tsunami", "Torre Sur"), ((string)Guardada()["tipodesastre"], (string)Guardada()["otrodesastre"], (string)Guardada()["edificio"]["nombreedificio"]));
            // A save only stores the evaluation locally; Send stays false.
            Assert.False(Local<bool>("select Send from EvaluationJson where Id = 1"));
        }

        [Fact]
        public void ACompleteEvaluationIsSentWithItsPhoto()
        {
            Completa("Detallada");

            // Waits for the alert, since the send and the photo upload answer late.
            Assert.Contains("La evaluación fue enviada", Esperar(_phone, "Alert", "tap Enviar"));
            _phone.Run("answer Aceptar");

            Assert.Equal("IndexPage", _phone.CurrentPage.GetType().Name);
            var enviada = Assert.Single(Servidor.Inspecciones);
            Assert.Equal(("EV-0001", "Torre Sur", "Moderado", "R1"), ((string)enviada["identificador"], (string)enviada["edificio"]["nombreedificio"], (string)enviada["ddanosedificio"]["danoglobal"], (string)enviada["usabilidad"]["danoobservadouser"]));
            // A detailed evaluation carries its damage under ddanosedificio, and rdanoedificio
            // stays null; a quick one is the reverse (see the test on another device).
            Assert.Null(enviada["rdanoedificio"]);
            var foto = Assert.Single(Servidor.Uploads);
            Assert.Equal("Evaluacion1.jpg", foto.name);
            Assert.Equal(Foto, foto.bytes);
            var medio = Assert.Single(Servidor.MediosEdificio);
            // The upload is linked to the server's evaluation 1 as the main-facade photo, under
            // the upload's own id.
            Assert.Equal((1, foto.id, "Fachada principal"), (medio.evaluation_id, medio.upload_id, medio.tipo));
            Assert.True(Local<bool>("select Send from EvaluationJson where Id = 1 and IdGlobal = 1"));
            // The server-given identifier and IdGlobal are written back to the local copy.
            Assert.Equal("EV-0001", (string)Guardada()["identificador"]);
        }

        [Fact]
        public void AnEvaluationIsRefusedUntilEachStepIsValidated()
        {
            Nueva();
            // Sending checks the steps in order (Localización, then the evaluation's
            // identification, then the building's) and names the first one not yet validated.
            Assert.Contains("Complete y valide la sección Localización", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            Assert.Contains("Ingrese el nombre del edificio", Paso("Identificación del edificio"));
            _phone.Run("answer Aceptar");
            _phone.Run("back");
            _phone.Run("tap Localización");
            Paso("Registro de datos manual", "type Dirección Calle 3 # 12");
            _phone.Run("back");

            Assert.Contains("Complete y valide la sección Identificación de la evaluación", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            Paso("Identificación de la evaluación", "pick Tipo de desastre Sismo");
            Assert.Contains("Complete y valide la sección Identificación del edificio", _phone.Run("tap Enviar"));
            // None of the refused sends reached the server.
            Assert.Empty(Servidor.Inspecciones);
        }

        [Fact]
        public void ASavedEvaluationReopensFromTheEvaluationsList()
        {
            Nueva();
            Paso("Identificación del edificio", "type Nombre del edificio Torre Sur");
            Paso("Fotografías", "tap Tomar foto");
            _phone.Run("tap Guardar");
            _phone.Run("answer Aceptar");
            _phone.Run("back");

            // A saved but unsent evaluation is listed under "En proceso" by its type.
            Assert.Contains("Label: En proceso\nList (1):\n  - Rápida | ", Abrir(_phone, "HistoryPage"));
            _phone.Run("tap Rápida");

            Assert.Equal("EvaluationMenuPage", _phone.CurrentPage.GetType().Name);
            Assert.Contains("Entry \"Nombre del edificio\": Torre Sur", _phone.Run("tap Identificación del edificio"));
            _phone.Run("back");
            // The photo step lists the photo by the local path saved in JsonMedios' first
            // localesmedios entry.
            var foto = (string)JObject.Parse(Local<string>("select JsonMedios from EvaluationJson where Id = 1"))["localesmedios"][0]["LocalPath"];
            Assert.Contains("- Fachada principal | " + foto, _phone.Run("tap Fotografías"));
        }

        [Fact]
        public void ASentEvaluationIsListedAgainOnAnotherDeviceWithItsSummary()
        {
            Completa();
            Esperar(_phone, "Alert", "tap Enviar");
            // A new empty data directory makes the next sign-in behave like another device. Local
            // still reads the first directory, because Datos was fixed at construction.
            Environment.SetEnvironmentVariable("APP3_DATA", System.IO.Directory.CreateTempSubdirectory().FullName);
            var otro = Ingresar("ana@evalua.test", "ana2019");

            Abrir(otro, "HistoryPage");
            // The sent evaluation comes back from the server under "Enviadas"; the wait covers the
            // list's late arrival.
            Assert.Contains("Label: Enviadas\nList (1):\n  - EV-0001 | ", Esperar(otro, "EV-0001"));
            var screen = otro.Run("tap EV-0001");

            Assert.Equal("ViewDetailEvaluationPage", otro.CurrentPage.GetType().Name);
            // A quick evaluation carries its damage under rdanoedificio, with ddanosedificio null.
            Assert.Equal(("Moderado", null), ((string)Servidor.Inspecciones[0]["rdanoedificio"]["danoglobal"], Servidor.Inspecciones[0]["ddanosedificio"]));
            Assert.Contains("Label: EV-0001\nLabel: Rapida\n", screen);
            Assert.Contains("Label: Sismo\nLabel: Torre Sur\nLabel: Calle 3 # 12\nLabel: R1\nLabel: Apuntalar", screen);
        }

        [Fact]
        public void ThePdfAndTheStatusMapOpenOnlyOnline()
        {
            // Online, the PDF page shows a WebView on the server's evaluations/0/pdf address built
            // from ApiService's GlobalUri.
            Assert.Contains("WebView: " + new App3.Services.ApiService().GlobalUri + "v1/api/evaluations/0/pdf", Abrir(_phone, "ViewPdfEvaluationPage"));
            Abrir(_phone, "GlobalRegistryPage");
            Assert.Equal("GlobalRegistryPage", _phone.CurrentPage.GetType().Name);
            Offline(true);

            Assert.Contains("Para ver el pdf necesita conexión a internet", Abrir(_phone, "ViewPdfEvaluationPage"));
            _phone.Run("answer Aceptar");
            // Offline, the status-map page shows its alert (text as the app spells it) yet still
            // becomes the current page.
            Assert.Contains("Para ver el mara de estado de evaluaciones necesita conexión a internet", Abrir(_phone, "GlobalRegistryPage"));
            Assert.Equal("GlobalRegistryPage", _phone.CurrentPage.GetType().Name);
        }
    }
}
