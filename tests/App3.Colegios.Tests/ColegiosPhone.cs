using System;
using System.IO;
using DeviceStub;
using Microsoft.AspNetCore.Builder;
using SQLite;
using TestSupport;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// A phone with a fresh install of the school-evaluation app, its server the stub's with fresh
    /// state, and a picture for its camera; tests check the server's state and the local database.
    /// </summary>
    public class ColegiosPhone : IDisposable
    {
        readonly WebApplication _app = StubServerHost.NewApp();

        public StubServer.Colegios Servidor { get; } = new StubServer.Colegios();

        public string Datos { get; } = Directory.CreateTempSubdirectory().FullName;

        public byte[] Foto { get; } = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };

        /// <summary>Photo uploads the server refuses (503) before it takes one again.</summary>
        public int SubidasRechazadas { get; set; }

        /// <summary>Called with each request's path as it reaches the server, before the server answers.</summary>
        public Action<string> AlPedir { get; set; }

        public ColegiosPhone()
        {
            _app.Use(async (context, next) =>
            {
                AlPedir?.Invoke(context.Request.Path.Value);
                if (context.Request.Path.Value.EndsWith("/files") && SubidasRechazadas-- > 0)
                    context.Response.StatusCode = 503;
                else
                    await next();
            });
            StubServer.Colegios.Map(_app, Servidor);
            StubServerHost.Use(StubServerHost.Start(_app));
            Environment.SetEnvironmentVariable("APP3_DATA", Datos);
            Environment.SetEnvironmentVariable("APP3_OFFLINE", null);
            Environment.SetEnvironmentVariable("APP3_LOCATION", null);
            var foto = Path.Combine(Datos, "foto.jpg");
            File.WriteAllBytes(foto, Foto);
            Environment.SetEnvironmentVariable("APP3_PHOTO", foto);
        }

        public static void Offline(bool offline) => Environment.SetEnvironmentVariable("APP3_OFFLINE", offline ? "1" : null);

        /// <summary>Starts the app and signs in on its login page.</summary>
        public static Phone Ingresar(string email, string password)
        {
            var phone = Phone.Start("colegios");
            phone.Run("type Correo electrónico " + email);
            phone.Run("type Contraseña " + password);
            phone.Run("tap Ingresar");
            return phone;
        }

        /// <summary>Opens a page that the app reaches only through NavigationService.Navigate(name).</summary>
        public static string Abrir(Phone phone, string page)
        {
            phone.Loop.Run(() => new App3.Services.NavigationService().Navigate(page));
            phone.Pump();
            return phone.Screen();
        }

        /// <summary>Runs the command, if any, and lets the phone go on until the screen shows the text (at
        /// most 15 s), which a server's answer may bring late; the screen.</summary>
        public static string Esperar(Phone phone, string text, string command = null)
        {
            var screen = command == null ? phone.Screen() : phone.Run(command);
            for (var end = DateTime.Now.AddSeconds(15); !screen.Contains(text) && DateTime.Now < end; screen = phone.Screen())
                phone.Pump();
            return screen;
        }

        /// <summary>Opens a side-menu entry.</summary>
        public static string Menu(Phone phone, string entry)
        {
            phone.Run("tap ☰");
            return phone.Run("tap " + entry);
        }

        /// <summary>Downloads the school database from Configuración, Bases de datos.</summary>
        public static string Descargar(Phone phone)
        {
            Menu(phone, "Configuración");
            phone.Run("tap Bases de datos");
            phone.Run("tap Descargar");
            phone.Run("answer Sí");
            phone.Run("answer Aceptar");
            return phone.Run("answer Aceptar");
        }

        /// <summary>Starts a new school evaluation from the side menu and, with a code, selects its school; the step menu.</summary>
        public static string Nueva(Phone phone, string codigoMe = null)
        {
            Menu(phone, "Mis Evaluaciones");
            var screen = phone.Run("tap Nueva evaluación");
            if (codigoMe == null)
                return screen;
            Buscar(phone, codigoMe);
            return phone.Run("back");
        }

        /// <summary>Looks the school up by its ME code on the evaluation's first step.</summary>
        public static string Buscar(Phone phone, string codigoMe)
        {
            phone.Run("tap Seleccionar colegio");
            phone.Run("type Código ME " + codigoMe);
            return phone.Run("tap Buscar");
        }

        /// <summary>Takes the evaluation's first photo on its photos step, and goes back to the steps.</summary>
        public static void TomarFoto(Phone phone)
        {
            phone.Run("tap Fotografías y otros recursos");
            phone.Run("tap Tomar foto");
            phone.Run("back");
        }

        /// <summary>One value from the app's local database.</summary>
        public T Local<T>(string query, params object[] args)
        {
            using var db = new SQLiteConnection(Path.Combine(Datos, "ColegiosDB.db3"));
            return db.ExecuteScalar<T>(query, args);
        }

        public void Dispose()
        {
            Offline(false);
            _app.StopAsync().GetAwaiter().GetResult();
        }
    }
}
