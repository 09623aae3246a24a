/*
 * Drives a stubbed phone through the evaluator's account screens, the help and documentation pages
 * and a field-help popup. The constructor logs the same evaluator in for each test. Cambiar fills
 * the three password fields and returns the resulting alert. Results are checked on screen text,
 * on the current page type and on the stub server's user records in Servidor.Estado.
 */
using DeviceStub;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// An evaluator's account and password, the help and documentation pages and the field-help popups.
    /// </summary>
    public class AccountTests : ColegiosPhone
    {
        readonly Phone _phone;

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from a fresh login.
        /// </summary>
        public AccountTests() => _phone = Ingresar("luis@evalua.test", "luis2019");

        /// <summary>
        /// Types the current, new and confirmation passwords, then taps Cambiar and waits for an
        /// Alert, returning that screen. The phone must already be on the change-password page. The
        /// alert must be answered before the next call.
        /// </summary>
        string Cambiar(string actual, string nueva, string confirmacion)
        {
            _phone.Run("type Contraseña actual " + actual);
            _phone.Run("type Contraseña nueva " + nueva);
            _phone.Run("type Confirme la contraseña nueva " + confirmacion);
            return Esperar(_phone, "Alert", "tap Cambiar");
        }

        [Fact]
        public void MyAccountShowsMeAndChangesMyPassword()
        {
            Menu(_phone, "Configuración");
            var screen = _phone.Run("tap Mi cuenta");
            Assert.Contains("Label: Luis Peña\nLabel: Evaluador\nLabel: luis@evalua.test\nLabel: Brigada Cordillera\nLabel: Cuerpo de Ingenieros Voluntarios\n", screen);
            _phone.Run("tap Cambiar contraseña");

            Assert.Contains("Su contraseña ha sido modificada.", Cambiar("luis2019", "luis2020", "luis2020"));
            _phone.Run("answer Aceptar");

            Assert.Equal("UserPage", _phone.CurrentPage.GetType().Name);
            // The server record itself holds the new password. A screen message alone would not
            // prove the change was sent.
            Assert.Equal("luis2020", Servidor.Estado.Usuarios[1].password);
            _phone.Run("tap Aceptar");
            Assert.Equal("SettingsPage", _phone.CurrentPage.GetType().Name);
            // A fresh login with the old password is now refused.
            Assert.Contains("Usuario o contraseña incorrectos", Ingresar("luis@evalua.test", "luis2019").Screen());
        }

        [Fact]
        public void ThePasswordChangeChecksTheCurrentAndTheNewPassword()
        {
            Menu(_phone, "Configuración");
            _phone.Run("tap Mi cuenta");
            _phone.Run("tap Cambiar contraseña");
            // The checks run in this order: wrong current password, a new one under 5 characters,
            // a new one equal to the old, and a confirmation that differs. Each alert is answered
            // so the next attempt starts clean.
            Assert.Contains("La contraseña actual actual no coincide con la que ingresó.", Cambiar("luis2018", "luis2020", "luis2020"));
            _phone.Run("answer Aceptar");
            Assert.Contains("La contraseña nueva debe tener al menos 5 caracteres.", Cambiar("luis2019", "luis", "luis"));
            _phone.Run("answer Aceptar");
            Assert.Contains("La nueva contraseña debe ser distinta a la anterior.", Cambiar("luis2019", "luis2019", "luis2019"));
            _phone.Run("answer Aceptar");
            Assert.Contains("El campo de confirmación debe tener la misma contraseña.", Cambiar("luis2019", "luis2020", "luis2021"));
            _phone.Run("answer Aceptar");
            // With the connection off, the change is refused before reaching the server, so the
            // stored password stays the old one.
            Offline(true);

            Assert.Contains("Esta operación sólo se puede efectuar con conexión a internet.", Cambiar("luis2019", "luis2020", "luis2020"));
            Assert.Equal("luis2019", Servidor.Estado.Usuarios[1].password);
        }

        [Fact]
        public void HelpAndDocumentationPagesOpen()
        {
            // Menu returns the screen text after choosing that menu entry. This one lists the help
            // entries.
            Assert.Contains("- Ayuda | Visualice el documento de uso del app\n  - Acerca de SISVAPP | ", Menu(_phone, "Ayuda"));
            Assert.Contains("Label: Documento de uso del app", _phone.Run("tap Visualice el documento"));
            _phone.Run("back");
            Assert.Contains("Label: El proyecto y el equipo de producción", _phone.Run("tap Acerca de SISVAPP"));
            Assert.Contains("Label: Documento de conceptos", Menu(_phone, "Documentación"));
            // Abrir opens a page directly by its type name, bypassing the menu.
            Assert.Contains("Label: Documentación del app", Abrir(_phone, "DocumentationPage"));
        }

        [Fact]
        public void AFieldHelpPopsUpAndOnlyATapOutsideClosesIt()
        {
            Nueva(_phone);
            _phone.Run("tap Seleccionar colegio");

            // The popup is reported with a background tap target and shows the help title and text
            // for this field.
            Assert.Contains("== popup MyPopupPage == [background]\nLabel: Jornada\nLabel: Matutina, vespertina, nocturna o extendida.", _phone.Run("tap Help3"));
            // Back leaves the popup open. Only tapping its background closes it, and the phone
            // then stays on the school selection page.
            Assert.Contains("== popup", _phone.Run("back"));
            Assert.DoesNotContain("== popup", _phone.Run("tap background"));
            Assert.Equal("SelectColegioPage", _phone.CurrentPage.GetType().Name);
        }
    }
}
