// Stand-in for the school-evaluation app's server (https://sisvapp.test/v1/api/): sign-in, new and changed
// passwords, municipalities, organizations, groups and users (listed and created), the school databases and the
// cadastral database served in parts, help categories, school and building evaluations, citizen reports, photo
// uploads (served back by hash and name) and their links to an evaluation or a report; every answer is computed
// from data/colegios.json and what the app has sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace StubServer
{
    public class Colegios
    {
        public class Usuario { public int id { get; set; } public string name { get; set; } public string email { get; set; } public string type { get; set; } public string password { get; set; } public int grupoactivo_id { get; set; } }
        public class Organizacion { public int id { get; set; } public string name { get; set; } public string email { get; set; } public string phone { get; set; } public string website { get; set; } public int assigned_to { get; set; } public string address { get; set; } public string city { get; set; } public string description { get; set; } }
        public class Grupo { public int id { get; set; } public string name { get; set; } public int organization_id { get; set; } public int responsable_id { get; set; } }
        public class Municipio { public int id { get; set; } public string nombre { get; set; } }
        public class Colegio { public int id { get; set; } public string codigome { get; set; } public string nombreplantel { get; set; } public string zona { get; set; } public string provincia { get; set; } public string jornada { get; set; } public int noestudiantes { get; set; } public string latitud { get; set; } public string longitud { get; set; } }
        public class BaseDeDatos { public int id { get; set; } public string nombre { get; set; } public string descripcion { get; set; } public string informacion { get; set; } public bool downloadable { get; set; } public int porparte { get; set; } public List<Colegio> colegios { get; set; } }
        public class Upload { public int id { get; set; } public string hash { get; set; } public string name { get; set; } public byte[] bytes; }
        public class Medio { public int id { get; set; } public int idevaluacole { get; set; } public string comentarios { get; set; } public int idimagen { get; set; } public string tipo { get; set; } }
        public class MedioEdificio { public int id { get; set; } public int evaluation_id { get; set; } public string comentarios { get; set; } public int upload_id { get; set; } public string tipo { get; set; } }
        public class MedioReporte { public int id { get; set; } public int reporte { get; set; } public string comentario { get; set; } public string imagen { get; set; } }
        public class Localizacion { public int id { get; set; } public string idcatastral { get; set; } public double latitud { get; set; } public double longitud { get; set; } public int municipio { get; set; } }
        public class Catastro { public int id { get; set; } public int partes { get; set; } public List<Localizacion> localizacions { get; set; } }
        public class Correo { public string Para, Texto; }
        public class Datos
        {
            public List<Usuario> Usuarios { get; set; } public List<Organizacion> Organizations { get; set; } public List<Grupo> Groups { get; set; }
            public List<Municipio> Municipios { get; set; } public List<BaseDeDatos> BasesDeDatos { get; set; }
            public Catastro Catastro { get; set; } public JsonArray HelpCategories { get; set; }
        }

        public Datos Estado { get; }
        /// <summary>School evaluations as the app sent them, with the server's id.</summary>
        public List<JsonObject> Evaluaciones { get; } = new List<JsonObject>();
        public List<Upload> Uploads { get; } = new List<Upload>();
        public List<Medio> Medios { get; } = new List<Medio>();
        /// <summary>Building evaluations as the app sent them, with the server's id and identifier.</summary>
        public List<JsonObject> Inspecciones { get; } = new List<JsonObject>();
        public List<MedioEdificio> MediosEdificio { get; } = new List<MedioEdificio>();
        /// <summary>Citizen reports as the app sent them, with the server's id and identifier.</summary>
        public List<JsonObject> Reportes { get; } = new List<JsonObject>();
        public List<MedioReporte> MediosReportes { get; } = new List<MedioReporte>();
        /// <summary>The e-mails sent: new passwords, new users' credentials.</summary>
        public List<Correo> Correos { get; } = new List<Correo>();

        public Colegios()
        {
            Estado = JsonSerializer.Deserialize<Datos>(File.ReadAllText(Path.Combine(Server.DataFolder, "colegios.json")), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public static void Map(WebApplication app, Colegios s)
        {
            var api = app.MapGroup("/sisvapp.test/v1/api");
            api.MapPost("/login", (Usuario u) => s.Sync(() => s.Login(u.email, u.password)));
            api.MapPost("/password/order", (Usuario u) => s.Sync(() => s.NuevaContrasena(u.email)));
            api.MapPost("/password/change", (Usuario u) => s.Sync(() =>
            {
                var usuario = s.Estado.Usuarios.FirstOrDefault(x => string.Equals(x.email, u.email, StringComparison.OrdinalIgnoreCase));
                if (usuario == null || string.IsNullOrEmpty(u.password))
                    return Results.Text("Usuario desconocido o contraseña vacía", statusCode: 400);
                usuario.password = u.password;
                return Results.Ok();
            }));
            api.MapGet("/municipios", () => s.Estado.Municipios);
            api.MapGet("/organizations", () => s.Estado.Organizations);
            api.MapPost("/organizations", (Organizacion o) => s.Sync(() =>
            {
                if (string.IsNullOrEmpty(o.name) || s.Estado.Organizations.Any(x => x.name == o.name))
                    return Results.Text("Falta el nombre o ya existe una organización con este nombre", statusCode: 400);
                o.id = s.Estado.Organizations.Max(x => x.id) + 1;
                s.Estado.Organizations.Add(o);
                return Results.Ok(new { o.id });
            }));
            api.MapPost("/groups", (Grupo g) => s.Sync(() =>
            {
                if (string.IsNullOrEmpty(g.name) || !s.Estado.Organizations.Any(o => o.id == g.organization_id) || !s.Estado.Usuarios.Any(u => u.id == g.responsable_id))
                    return Results.Text("Falta el nombre, o la organización o el responsable son desconocidos", statusCode: 400);
                g.id = s.Estado.Groups.Max(x => x.id) + 1;
                s.Estado.Groups.Add(g);
                return Results.Ok(new { g.id });
            }));
            api.MapPost("/users", (Usuario u) => s.Sync(() =>
            {
                if (s.Estado.Usuarios.Any(x => string.Equals(x.email, u.email, StringComparison.OrdinalIgnoreCase)))
                    return Results.Text("Ya existe un usuario con este correo", statusCode: 409);
                if (string.IsNullOrEmpty(u.name) || string.IsNullOrEmpty(u.email) || !s.Estado.Groups.Any(g => g.id == u.grupoactivo_id))
                    return Results.Text("Faltan el nombre o el correo, o el grupo es desconocido", statusCode: 400);
                u.id = s.Estado.Usuarios.Max(x => x.id) + 1;
                u.password = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
                s.Estado.Usuarios.Add(u);
                s.Enviar(u.email, "Su usuario: " + u.email + ", su contraseña: " + u.password);
                return Results.Ok(new { u.id });
            }));
            api.MapGet("/groups", () => s.Estado.Groups.Select(s.ConOrganizacion));
            api.MapGet("/users", () => s.Sync(() => Results.Ok(s.Estado.Usuarios.Select(s.Publico).ToList())));
            api.MapGet("/basesdedatos", () => s.Estado.BasesDeDatos.Select(b => new { b.id, b.nombre, b.descripcion, b.informacion, b.downloadable, nopartes = Partes(b) }));
            api.MapGet("/basesdedatos/{id}/colegios/{part}", (int id, int part) =>
                s.Estado.BasesDeDatos.FirstOrDefault(b => b.id == id) is BaseDeDatos b && part >= 1 && part <= Partes(b)
                    ? Results.Ok(b.colegios.Skip((part - 1) * b.porparte).Take(b.porparte))
                    : Results.NotFound());
            // The cadastral points are spread evenly over the parts the app asks for; other parts are empty.
            api.MapGet("/localizacions/{id}/{part}", (int id, int part) =>
                s.Estado.Catastro is Catastro c && c.id == id
                    ? Results.Ok(c.localizacions.Where((l, i) => i * c.partes / c.localizacions.Count == part - 1))
                    : Results.NotFound());
            api.MapGet("/helpcategories", () => s.Estado.HelpCategories);
            api.MapGet("/evaluacoles", (int user) => s.Sync(() => Results.Ok(s.Evaluaciones.Where(e => (int)e["idevaluador"] == user).Select(s.ConMedios).ToList())));
            api.MapPost("/evaluacoles", (JsonObject e) => s.Sync(() => s.Guardar(e)));
            api.MapGet("/evaluations", (int user) => s.Sync(() => Results.Ok(s.Inspecciones.Where(e => (int)e["evaluador_id"] == user).Select(s.ConMediosEdificio).ToList())));
            api.MapPost("/evaluations", (JsonObject e) => s.Sync(() => s.Estado.Usuarios.Any(u => u.id == (int?)e["evaluador_id"])
                ? Registrar(s.Inspecciones, e, "EV-")
                : Results.Text("Evaluador desconocido", statusCode: 400)));
            api.MapPost("/medios", (MedioEdificio m) => s.Sync(() =>
            {
                if (!s.Inspecciones.Any(e => (int)e["id"] == m.evaluation_id) || !s.Uploads.Any(u => u.id == m.upload_id))
                    return Results.NotFound("Evaluación o imagen desconocida");
                m.id = s.MediosEdificio.Count + 1;
                s.MediosEdificio.Add(m);
                return Results.Ok(new { m.id });
            }));
            api.MapPost("/reportes", (JsonObject r) => s.Sync(() => string.IsNullOrWhiteSpace((string)r["nombreremitente"]) || string.IsNullOrWhiteSpace((string)r["iddevice"])
                ? Results.Text("Faltan el remitente o el dispositivo", statusCode: 400)
                : Registrar(s.Reportes, r, "RC-")));
            api.MapPost("/mediosreportes", (MedioReporte m) => s.Sync(() =>
            {
                if (!s.Reportes.Any(r => (int)r["id"] == m.reporte) || !s.Uploads.Any(u => u.id.ToString() == m.imagen))
                    return Results.NotFound("Reporte o imagen desconocida");
                m.id = s.MediosReportes.Count + 1;
                s.MediosReportes.Add(m);
                return Results.Ok(new { m.id });
            }));
            api.MapGet("/files/{hash}/{name}", (string hash, string name) => s.Sync(() =>
                s.Uploads.FirstOrDefault(u => u.hash == hash && u.name == name) is Upload u ? Results.File(u.bytes, "image/jpeg") : Results.NotFound()));
            api.MapPost("/files", async (HttpRequest r) =>
            {
                var file = r.HasFormContentType ? (await r.ReadFormAsync()).Files["file"] : null;
                if (file == null)
                    return Results.BadRequest("Falta el archivo");
                var bytes = new byte[file.Length];
                using (var stream = file.OpenReadStream())
                    stream.ReadExactly(bytes);
                return s.Sync(() =>
                {
                    var upload = new Upload { id = s.Uploads.Count + 1, hash = Convert.ToHexString(SHA1.HashData(bytes)).ToLowerInvariant(), name = file.FileName, bytes = bytes };
                    s.Uploads.Add(upload);
                    return Results.Ok(new { upload = upload.id });
                });
            });
            api.MapPost("/mediostemporals", (Medio m) => s.Sync(() =>
            {
                if (!s.Evaluaciones.Any(e => (int)e["id"] == m.idevaluacole) || !s.Uploads.Any(u => u.id == m.idimagen))
                    return Results.NotFound("Evaluación o imagen desconocida");
                m.id = s.Medios.Count + 1;
                s.Medios.Add(m);
                return Results.Ok(new { m.id });
            }));
        }

        static int Partes(BaseDeDatos b) => (b.colegios.Count + b.porparte - 1) / b.porparte;

        IResult Sync(Func<IResult> f)
        {
            lock (this) return f();
        }

        object ConOrganizacion(Grupo g) => g == null ? null
            : new { g.id, g.name, g.organization_id, organization = Estado.Organizations.FirstOrDefault(o => o.id == g.organization_id), g.responsable_id };

        /// <summary>A user as the server shows it: without the password, with the active group and its organization.</summary>
        object Publico(Usuario u) => new { u.id, u.name, u.email, u.type, u.grupoactivo_id, grupoactivo = ConOrganizacion(Estado.Groups.FirstOrDefault(g => g.id == u.grupoactivo_id)) };

        IResult Login(string email, string password)
        {
            var usuario = Estado.Usuarios.FirstOrDefault(u => string.Equals(u.email, email, StringComparison.OrdinalIgnoreCase));
            return usuario == null || usuario.password != password
                ? Results.Text("Usuario o contraseña incorrectos", statusCode: 401)
                : Results.Ok(Publico(usuario));
        }

        /// <summary>The user gets a new random password by e-mail; the old one stops working.</summary>
        IResult NuevaContrasena(string email)
        {
            var usuario = Estado.Usuarios.FirstOrDefault(u => string.Equals(u.email, email, StringComparison.OrdinalIgnoreCase));
            if (usuario == null)
                return Results.Text("No hay ningún usuario con este correo", statusCode: 404);
            usuario.password = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
            Enviar(usuario.email, "Su nueva contraseña: " + usuario.password);
            return Results.Ok();
        }

        void Enviar(string para, string texto)
        {
            Correos.Add(new Correo { Para = para, Texto = texto });
            Server.Sent(para, texto);
        }

        /// <summary>Stores what the app sent under a new id, with an identifier made of the prefix and the id.</summary>
        static IResult Registrar(List<JsonObject> lista, JsonObject o, string prefijo)
        {
            var id = lista.Count + 1;
            var identificador = prefijo + id.ToString("D4");
            o["id"] = id;
            o["identificador"] = identificador;
            lista.Add(o);
            return Results.Ok(new { id, identificador });
        }

        /// <summary>Stores a school evaluation of a known evaluator under a new id, its blocks linked to it.</summary>
        IResult Guardar(JsonObject e)
        {
            if (!Estado.Usuarios.Any(u => u.id == (int?)e["idevaluador"]))
                return Results.Text("Evaluador desconocido", statusCode: 400);
            var id = Evaluaciones.Count + 1;
            e["id"] = id;
            foreach (var p in e["pabellons"]?.AsArray() ?? new JsonArray())
                p["idevaluacole"] = id;
            Evaluaciones.Add(e);
            return Results.Ok(new { id });
        }

        /// <summary>A building evaluation with its photos: each link and the upload it names.</summary>
        JsonObject ConMediosEdificio(JsonObject e)
        {
            var copia = e.DeepClone().AsObject();
            copia["medios"] = JsonSerializer.SerializeToNode(MediosEdificio.Where(m => m.evaluation_id == (int)e["id"]).Select(m => new
            {
                m.id, m.evaluation_id, m.comentarios, m.tipo, m.upload_id,
                upload = Uploads.Where(u => u.id == m.upload_id).Select(u => new { u.id, u.hash, u.name }).First()
            }));
            return copia;
        }

        /// <summary>An evaluation with its photos: each link and the upload it names.</summary>
        JsonObject ConMedios(JsonObject e)
        {
            var copia = e.DeepClone().AsObject();
            copia["mediostemporals"] = JsonSerializer.SerializeToNode(Medios.Where(m => m.idevaluacole == (int)e["id"]).Select(m => new
            {
                m.idevaluacole, m.comentarios, m.tipo, m.idimagen,
                upload = Uploads.Where(u => u.id == m.idimagen).Select(u => new { u.id, u.hash, u.name }).First()
            }));
            return copia;
        }
    }
}
