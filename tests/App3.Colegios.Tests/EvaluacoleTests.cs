/*
 * Drives a stubbed phone through an evaluator's school evaluations. Every test logs in through the
 * constructor. Tests that need schools call Descargar first to fill the local Colegio table, and
 * Nueva creates an evaluation and opens its step menu. Device state is read back with Local
 * queries: Guardada parses an evaluation's stored Json, and Fotos returns its raw JsonMedios. What
 * reached the server is read from the Servidor collections and counters, and each test relies on a
 * fresh phone per instance.
 */
using System.Linq;
using DeviceStub;
using Newtonsoft.Json.Linq;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// An evaluator's school evaluations: the school database download, a new evaluation through its
    /// steps, its photos, saving it on the device, sending it, reopening it and its summary.
    /// </summary>
    public class EvaluacoleTests : ColegiosPhone
    {
        readonly Phone _phone;

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from a fresh login.
        /// </summary>
        public EvaluacoleTests() => _phone = Ingresar("ana@evalua.test", "ana2019");

        /// <summary>
        /// The id defaults to 1, the first evaluation the test creates. The string is parsed fresh
        /// on each call, so it reflects the latest save.
        /// </summary>
        JObject Guardada(int id = 1) => JObject.Parse(Local<string>("select Json from EvaluacoleJson where Id = ?", id));

        /// <summary>
        /// Returned unparsed so a test can re-read it after each save and compare paths between
        /// saves.
        /// </summary>
        string Fotos(int id = 1) => Local<string>("select JsonMedios from EvaluacoleJson where Id = ?", id);

        [Fact]
        public void TheSchoolDatabaseIsDownloadedInItsParts()
        {
            var screen = Descargar(_phone);

            // The list row shows the database with its 7 schools fully downloaded.
            Assert.Contains("- Planteles Región Norte | Centros educativos públicos de la región norte | 7 planteles | 100% | Descargar", screen);
            Assert.Equal(7, Local<int>("select count(*) from Colegio"));
            Assert.Equal("Escuela Loma Alta", Local<string>("select Nombreplantel from Colegio where Codigome = '08042'"));
            // After the download, the BasesDeDato row records the value 3 in Downloaded.
            Assert.Equal(3, Local<int>("select Downloaded from BasesDeDato where Id = 1"));
            // The IsUploadDB flag is set once the whole database is in place.
            Assert.True(Local<bool>("select IsUploadDB from Options"));
        }

        [Fact]
        public void ANewEvaluationIsStoredOnTheDeviceAndOpensItsSteps()
        {
            var screen = Nueva(_phone);

            Assert.Equal("EvaluacoleMenuPage", _phone.CurrentPage.GetType().Name);
            Assert.Contains("- 5. Fotografías y otros recursos", screen);
            // A new evaluation is written at once as unsent and tied to user 1.
            Assert.False(Local<bool>("select Send from EvaluacoleJson where Id = 1 and IdUser = 1"));
            // The stored evaluation starts with fifteen pabellons whose ids run A through O in
            // order.
            Assert.Equal("ABCDEFGHIJKLMNO", string.Concat(Guardada()["pabellons"].Select(p => (string)p["idpabellon"])));
            // Going back shows the evaluations list with this single entry.
            Assert.Contains("List (1):", _phone.Run("back"));
        }

        [Fact]
        public void TheMeCodeFindsTheSchoolInTheDownloadedDatabase()
        {
            // The database must be downloaded before Nueva, or the search finds nothing to look
            // in.
            Descargar(_phone);
            Nueva(_phone);

            var screen = Buscar(_phone, "06027");

            Assert.Contains("Label: Escuela Río Verde\nLabel: Rural\nLabel: La Vega\nLabel: Vespertina\nLabel: 140\nLabel: 19.1893\nLabel: -70.4811", screen);
        }

        [Fact]
        public void TheSearchNeedsTheDatabaseAndAKnownCode()
        {
            Nueva(_phone);
            // Searching before any download gives an alert instead of an empty result.
            Assert.Contains("Descargue la base de datos antes de buscar un colegio", Buscar(_phone, "06027"));
            _phone.Run("answer Aceptar");
            Descargar(_phone);
            // A second evaluation is created so the search runs with the database now present.
            Nueva(_phone);

            // A code missing from the downloaded database gets its own message.
            Assert.Contains("No se encontraron colegios de con este código", Buscar(_phone, "09999"));
        }

        [Fact]
        public void BlocksContactsAndCommentsAreSavedOnTheDevice()
        {
            Nueva(_phone);
            _phone.Run("tap Información general");
            _phone.Run("type Número de pabellones 2");
            _phone.Run("type Nombre del contacto Rosa Vidal");
            _phone.Run("type Teléfono del contacto 8095551234");
            _phone.Run("back");
            _phone.Run("tap Comentarios generales");
            _phone.Run("type Comentarios Grietas en el muro norte");
            _phone.Run("back");
            _phone.Run("tap Pabellones");
            _phone.Run("type Tipología Concreto");
            _phone.Run("type Pisos 2");
            _phone.Run("back");

            // Saving writes the values typed on each step into the stored Json.
            Assert.Contains("La evaluación fue guardada localmente", _phone.Run("tap Guardar"));

            var guardada = Guardada();
            // Numeric fields are stored as numbers and text fields as strings.
            Assert.Equal((2, "Rosa Vidal", "8095551234", "Grietas en el muro norte"),
                ((int)guardada["nopabellones"], (string)guardada["nombrecontacto"], (string)guardada["telefonocontacto"], (string)guardada["comentarios"]));
            // The first pabellon, "A", takes the type and floor count typed on the Pabellones
            // step.
            Assert.Equal(("A", "Concreto", 2), ((string)guardada["pabellons"][0]["idpabellon"], (string)guardada["pabellons"][0]["tipologia"], (int)guardada["pabellons"][0]["nopisos"]));
        }

        [Fact]
        public void PhotosTakenOrPickedAreKeptWithTheEvaluation()
        {
            Nueva(_phone);
            TomarFoto(_phone);
            _phone.Run("tap Guardar");
            // After a save, the first media slot holds a file path under the Evaluaciones folder.
            var tomada = (string)JObject.Parse(Fotos())["localesmedios"][0]["LocalPath"];
            Assert.Contains("Evaluaciones", tomada);
            // The saved file holds exactly the photo's bytes.
            Assert.Equal(Foto, System.IO.File.ReadAllBytes(tomada));

            // The saved alert must be answered before the phone accepts further taps.
            _phone.Run("answer Aceptar");
            _phone.Run("tap Fotografías y otros recursos");
            // A gallery pick replaces the photo in the first slot. The screen captured here shows
            // it as a stream image.
            var screen = _phone.Run("tap Galería");
            _phone.Run("back");
            _phone.Run("tap Guardar");

            var elegida = (string)JObject.Parse(Fotos())["localesmedios"][0]["LocalPath"];
            // Picking writes a new file, so the slot's path changes.
            Assert.NotEqual(tomada, elegida);
            Assert.Equal(Foto, System.IO.File.ReadAllBytes(elegida));
            // Only the first media slot gets a file; the second still has a null path.
            Assert.Null(JObject.Parse(Fotos())["localesmedios"][1]["LocalPath"].Value<string>());
            Assert.Contains("- Principal - Esquema distribución de pabellones | StreamImageSource", screen);
        }

        [Fact]
        public void ASentEvaluationReachesTheServerWithItsPhotos()
        {
            Descargar(_phone);
            // This overload creates the evaluation for the given school code, which must be in the
            // downloaded database.
            Nueva(_phone, "05021");
            TomarFoto(_phone);

            Assert.Contains("La evaluación fue enviada", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");

            Assert.Equal("IndexPage", _phone.CurrentPage.GetType().Name);
            var enviada = Assert.Single(Servidor.Evaluaciones);
            // The server receives the school's code and name, evaluator 1 and all fifteen
            // pabellons.
            Assert.Equal(("05021", "Liceo Las Palmas", 1, 15), ((string)enviada["codigome"], (string)enviada["nombreplantel"], (int)enviada["idevaluador"], enviada["pabellons"].AsArray().Count));
            var foto = Assert.Single(Servidor.Uploads);
            // The upload carries this fixed file name along with the photo bytes.
            Assert.Equal("05021-P-A.jpg", foto.name);
            Assert.Equal(Foto, foto.bytes);
            var medio = Assert.Single(Servidor.Medios);
            // A media record links evaluation 1 to the upload id with the photo's type label.
            Assert.Equal((1, foto.id, "Principal - Esquema distribución de pabellones"), (medio.idevaluacole, medio.idimagen, medio.tipo));
            // After sending, the local row is marked sent and gets the server id 1 in IdGlobal.
            Assert.True(Local<bool>("select Send from EvaluacoleJson where Id = 1 and IdGlobal = 1"));
        }

        [Theory]
        [InlineData(2)]
        [InlineData(3)]
        public void AFailedPhotoUploadIsTriedAgainUpToThreeTimes(int rechazadas)
        {
            Descargar(_phone);
            Nueva(_phone, "05021");
            TomarFoto(_phone);
            // SubidasRechazadas is the number of upload requests the stub rejects. It drops by one
            // on every request.
            SubidasRechazadas = rechazadas;
            bool subida = rechazadas < 3;

            var screen = _phone.Run("tap Enviar");

            Assert.Contains("La evaluación fue enviada", screen);
            Assert.Equal(!subida, screen.Contains("pero algunas fotografías no se pudieron enviar"));
            // Three requests are always made. With 2 rejections the third succeeds and the counter
            // ends at -1. With 3 rejections all three fail, the counter ends at 0, and the
            // evaluation is still sent with a warning.
            Assert.Equal(rechazadas - 3, SubidasRechazadas);
            Assert.Equal(subida ? new[] { Foto } : new byte[0][], Servidor.Uploads.Select(u => u.bytes));
            // A media record is created only for a photo that actually uploaded.
            Assert.Equal(Servidor.Uploads.Count, Servidor.Medios.Count);
        }

        [Fact]
        public void AnEvaluationIsNotSentWithoutASchoolOrOffline()
        {
            Nueva(_phone);
            // Without a selected school, sending is refused.
            Assert.Contains("Debe seleccionar un colegio para enviar la evaluación", _phone.Run("tap Enviar"));
            _phone.Run("answer Aceptar");
            Descargar(_phone);
            // This creates a second evaluation, Id 2, which stays unsent because the send below is
            // refused offline.
            Nueva(_phone, "05021");
            Offline(true);

            Assert.Contains("Esta operación sólo se puede efectuar con conexión a internet.", _phone.Run("tap Enviar"));
            Assert.Empty(Servidor.Evaluaciones);
            Assert.False(Local<bool>("select Send from EvaluacoleJson where Id = 2"));
        }

        [Fact]
        public void ASentEvaluationComesBackOnceFromTheServer()
        {
            Descargar(_phone);
            Nueva(_phone, "08015");
            _phone.Run("tap Enviar");
            _phone.Run("answer Aceptar");
            // Logging out and back in lists the sent evaluation once and keeps a single local row,
            // so the server's copy is not stored again.
            Menu(_phone, "Cerrar Sesión");
            _phone.Run("tap Ingresar");
            Assert.Contains("Label: Enviadas\nList (1):\n  - 08015 | PDF", _phone.Run("tap Mis Evaluaciones"));
            Assert.Equal(1, Local<int>("select count(*) from EvaluacoleJson"));

            // APP3_DATA now points at a new empty directory, so the next login behaves like a
            // second device. The evaluation appears only as sent, restored from the server.
            System.Environment.SetEnvironmentVariable("APP3_DATA", System.IO.Directory.CreateTempSubdirectory().FullName);
            var otro = Ingresar("ana@evalua.test", "ana2019");

            Assert.Contains("Label: En proceso\nList (0):\nLabel: Enviadas\nList (1):\n  - 08015 | PDF", otro.Run("tap Mis Evaluaciones"));
        }

        [Fact]
        public void ASavedEvaluationReopensWithItsDataAndPhotos()
        {
            Descargar(_phone);
            Nueva(_phone, "05034");
            _phone.Run("tap Comentarios generales");
            _phone.Run("type Comentarios Techo dañado");
            _phone.Run("back");
            TomarFoto(_phone);
            _phone.Run("tap Guardar");
            _phone.Run("answer Aceptar");

            // Back to the evaluations list, where the saved evaluation is reopened by tapping its
            // school code.
            _phone.Run("back");
            _phone.Run("tap 05034");

            Assert.Equal("EvaluacoleMenuPage", _phone.CurrentPage.GetType().Name);
            Assert.Contains("Editor \"Comentarios\": Techo dañado", _phone.Run("tap Comentarios generales"));
            _phone.Run("back");
            // The photo list shows the same local path that the save stored.
            Assert.Contains("- Principal - Esquema distribución de pabellones | " + (string)JObject.Parse(Fotos())["localesmedios"][0]["LocalPath"], _phone.Run("tap Fotografías y otros recursos"));
        }

        [Fact]
        public void TheSummaryShowsTheSchoolBeingEvaluated()
        {
            Descargar(_phone);
            Nueva(_phone, "07003");
            _phone.Run("tap Información general");
            _phone.Run("type Nombre del contacto Rosa Vidal");
            _phone.Run("back");

            var screen = _phone.Run("tap Resumen");

            Assert.Equal("ViewDetailEvaluationPage", _phone.CurrentPage.GetType().Name);
            // The summary screen shows the school's code and name from the database together with
            // the contact typed on the first step.
            Assert.Contains("Label: 07003\nLabel: Liceo Los Cedros\nLabel: 0\nLabel: Rosa Vidal", screen);
        }
    }
}
