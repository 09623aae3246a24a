/*
 * Drives the administrator's team screens by text commands on a phone and checks both the rendered
 * text and the records in Servidor.Estado. xUnit builds a new instance for each test, so the
 * constructor gives every test its own phone, already signed in and on the users menu. Each test
 * fills a form through Nuevo, reads the alert, and answers it to see the refreshed list.
 */
using System.Linq;
using DeviceStub;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// An administrator's team: new organizations, groups and users, created on the server.
    /// </summary>
    public class TeamTests : ColegiosPhone
    {
        readonly Phone _phone;

        public TeamTests()
        {
            _phone = Ingresar("marta@evalua.test", "marta2019");
            Menu(_phone, "Administrador Usuarios");
        }

        /// <summary>
        /// Opens the list, taps its create button and runs the extra commands in order. It then
        /// passes "Alert" and "tap Guardar" to Esperar and returns that text, which the tests
        /// search for the alert message. The alert is left pending, so the caller answers it next.
        /// </summary>
        string Nuevo(string lista, string boton, params string[] commands)
        {
            _phone.Run("tap " + lista);
            _phone.Run("tap " + boton);
            foreach (var command in commands)
                _phone.Run(command);
            return Esperar(_phone, "Alert", "tap Guardar");
        }

        [Fact]
        public void AnAdministratorAddsAnOrganization()
        {
            var screen = Nuevo("Organizaciones", "Nueva organización", "type Nombre Bomberos Unidos", "type Correo bomberos@evalua.test", "type Teléfono 8095550300",
                "type Sitio web https://bomberos.evalua.test", "type Dirección Calle 5", "type Ciudad Moca");

            Assert.Contains("Su organización fue guardada", screen);
            Assert.Contains("- Bomberos Unidos | bomberos@evalua.test", _phone.Run("answer Aceptar"));
            var nueva = Servidor.Estado.Organizations.Last();
            // The new organization gets id 3, after the two already held. Neither assigned_to nor
            // the single-space description was typed into the form.
            Assert.Equal((3, "Bomberos Unidos", "Moca", 1, " "), (nueva.id, nueva.name, nueva.city, nueva.assigned_to, nueva.description));
        }

        [Fact]
        public void AnAdministratorAddsAGroupOfAnOrganization()
        {
            var screen = Nuevo("Grupos", "Nuevo grupo", "type Nombre Brigada Moca", "pick Organización Cuerpo de Ingenieros Voluntarios");

            Assert.Contains("El grupo fue guardado", screen);
            Assert.Contains("- Brigada Moca\n", _phone.Run("answer Aceptar"));
            var nuevo = Servidor.Estado.Groups.Last();
            Assert.Equal((3, "Brigada Moca", 2, 3), (nuevo.id, nuevo.name, nuevo.organization_id, nuevo.responsable_id));
        }

        [Fact]
        public void ANewUserGetsHisCredentialsByMailAndSignsIn()
        {
            var screen = Nuevo("Usuarios", "Nuevo usuario", "type Nombre Julia Soto", "type Correo julia@evalua.test", "pick Tipo Evaluador", "pick Grupo Brigada Cordillera");

            Assert.Contains("Fue enviado un mensaje con los datos de acceso al correo del nuevo usuario", screen);
            Assert.Contains("- Julia Soto | julia@evalua.test", _phone.Run("answer Aceptar"));
            var nuevo = Servidor.Estado.Usuarios.Last();
            Assert.Equal((6, "Evaluador", 2), (nuevo.id, nuevo.type, nuevo.grupoactivo_id));
            var correo = Assert.Single(Servidor.Correos);
            Assert.Equal("julia@evalua.test", correo.Para);
            // The password is the last space-separated word of the mail text. Signing in with it
            // and opening ☰ must show the new user's name.
            Assert.Contains("Label: Julia Soto", Ingresar("julia@evalua.test", correo.Texto.Split(' ').Last()).Run("tap ☰"));
        }

        [Fact]
        public void TheTeamFormsRefuseMissingFieldsAKnownEmailAndNoConnection()
        {
            Assert.Contains("Ingrese el email de contacto", Nuevo("Organizaciones", "Nueva organización", "type Nombre Bomberos Unidos"));
            _phone.Run("answer Aceptar");
            // Two backs leave the form and its list, so the next Nuevo can tap a list name again.
            _phone.Run("back");
            _phone.Run("back");
            Assert.Contains("Seleccione la organización", Nuevo("Grupos", "Nuevo grupo", "type Nombre Brigada Moca"));
            _phone.Run("answer Aceptar");
            _phone.Run("back");
            _phone.Run("back");

            Assert.Contains("Alert \"Error\": Ya existe un usuario con este correo", Nuevo("Usuarios", "Nuevo usuario", "type Nombre Ana Rojas", "type Correo ana@evalua.test", "pick Tipo Evaluador", "pick Grupo Brigada Norte"));
            _phone.Run("answer Aceptar");
            // The users form is still filled, so saving offline must give the connection alert.
            // The counts of five users and two groups show that none of the refused saves stored
            // anything.
            Offline(true);
            Assert.Contains("Esta operación sólo se puede efectuar con conexión a internet.", Esperar(_phone, "Alert", "tap Guardar"));
            Assert.Equal(5, Servidor.Estado.Usuarios.Count);
            Assert.Equal(2, Servidor.Estado.Groups.Count);
        }
    }
}
