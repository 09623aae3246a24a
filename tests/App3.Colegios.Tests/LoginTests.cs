/*
 * Drives the app's login, side menu and password-reset pages through the Phone driver. Tests check
 * the current page, the screen text, the rows that sign-in writes to the local database, and the
 * mails the server recorded. Offline mode, set by APP3_OFFLINE, makes sign-in check the password
 * kept on the device from an earlier online session. Each test gets its own server state and data
 * directory from the base class.
 */
using System.Linq;
using DeviceStub;
using Xunit;

namespace App3.Colegios.Tests
{
    /// <summary>
    /// Signing in and out of the school-evaluation app, as evaluator, administrator or anonymous
    /// citizen reporter, and ordering a new password.
    /// </summary>
    public class LoginTests : ColegiosPhone
    {
        [Fact]
        public void AnEvaluatorSignsInAndTheDeviceKeepsTheAccount()
        {
            var phone = Ingresar("ana@evalua.test", "ana2019");

            Assert.Equal("IndexPage", phone.CurrentPage.GetType().Name);
            Assert.Contains("- Mis Evaluaciones | Evaluaciones en proceso", phone.Screen());
            // The side menu shows the signed-in user's name.
            Assert.Contains("Label: Ana Rojas", phone.Run("tap ☰"));
            // By default sign-in keeps the account: the password is stored in UserLogin and the
            // email in Options.
            Assert.Equal("ana2019", Local<string>("select Password from UserLogin where Id = 1"));
            Assert.Equal("ana@evalua.test", Local<string>("select UserEmail from Options"));
            // Sign-in also stores reference lists; an evaluator gets no organizations, while an
            // administrator gets 2 (next test).
            Assert.Equal(4, Local<int>("select count(*) from Municipio"));
            Assert.Equal(1, Local<int>("select count(*) from BasesDeDato"));
            Assert.Equal(0, Local<int>("select count(*) from Organization"));
            // DataService.Login checks against the stored account, returning the user for the
            // right password and null for a wrong one.
            Assert.Equal("Ana Rojas", new App3.Services.DataService().Login("ana@evalua.test", "ana2019").Name);
            Assert.Null(new App3.Services.DataService().Login("ana@evalua.test", "ana2020"));
        }

        [Fact]
        public void AnAdministratorSignsInWithTheTeamMenuAndLists()
        {
            var phone = Ingresar("marta@evalua.test", "marta2019");

            Assert.Contains("- Administrador Usuarios", phone.Run("tap ☰"));
            Assert.Equal(2, Local<int>("select count(*) from Organization"));
            // Group is quoted because it is an SQL keyword.
            Assert.Equal(2, Local<int>("select count(*) from \"Group\""));
            // An administrator's sign-in copies every server user into the local User table.
            Assert.Equal(Servidor.Estado.Usuarios.Count, Local<int>("select count(*) from User"));
        }

        [Fact]
        public void AWrongPasswordOrAnUnknownRoleStaysOnTheLoginPage()
        {
            var phone = Ingresar("ana@evalua.test", "ana2020");

            Assert.Contains("Alert \"Error\": Usuario o contraseña incorrectos", phone.Screen());
            // A refused sign-in stores no account.
            Assert.Equal(0, Local<int>("select count(*) from UserLogin"));

            // This account's role is one the app does not accept: it stays on the login page and
            // shows no alert.
            phone = Ingresar("sara@evalua.test", "sara2019");

            Assert.Equal("LoginPage", phone.CurrentPage.GetType().Name);
            Assert.DoesNotContain("Alert", phone.Screen());
        }

        [Fact]
        public void OfflineSignInChecksThePasswordKeptOnTheDevice()
        {
            Offline(true);
            // Offline, an account never stored on the device cannot sign in at all.
            Assert.Contains("Inicie la sesión conectándose a internet.", Ingresar("marta@evalua.test", "marta2019").Screen());
            Offline(false);
            // One online sign-in followed by a logout leaves the account stored for offline use.
            Menu(Ingresar("marta@evalua.test", "marta2019"), "Cerrar Sesión");
            Offline(true);

            Assert.Contains("Usuario o contraseña incorrectos. Intente conectándose a internet.", Ingresar("marta@evalua.test", "marta2020").Screen());
            // Offline, both a wrong password and a different account are refused with the same
            // message.
            Assert.Contains("Usuario o contraseña incorrectos. Intente conectándose a internet.", Ingresar("ana@evalua.test", "ana2019").Screen());
            var phone = Ingresar("marta@evalua.test", "marta2019");
            Assert.Equal("IndexPage", phone.CurrentPage.GetType().Name);
            Assert.Contains("Label: Marta Díaz", phone.Run("tap ☰"));
        }

        [Fact]
        public void AnEvaluatorSignsInOfflineAfterOneOnlineSession()
        {
            Ingresar("ana@evalua.test", "ana2019");
            Offline(true);

            var phone = Ingresar("ana@evalua.test", "ana2019");

            Assert.Equal("IndexPage", phone.CurrentPage.GetType().Name);
            // The stored account keeps its role, which the offline menu shows under the name.
            Assert.Contains("Label: Ana Rojas\nLabel: Evaluador", phone.Run("tap ☰"));
        }

        [Fact]
        public void WithoutRememberMeTheDeviceForgetsTheCredentials()
        {
            var phone = Phone.Start("colegios");
            phone.Run("type Correo electrónico ana@evalua.test");
            phone.Run("type Contraseña ana2019");
            // IsRemembered starts on, so this tap turns it off before signing in.
            phone.Run("tap IsRemembered");
            phone.Run("tap Ingresar");
            Assert.Equal("", Local<string>("select UserEmail from Options"));
            // With remembering off, Options keeps empty strings rather than the credentials.
            Assert.Equal("", Local<string>("select Password from Options"));

            var screen = Menu(phone, "Cerrar Sesión");

            Assert.Contains("Entry \"Correo electrónico\": \n", screen);
            // The switch's off state survives into a new start of the app.
            Assert.Contains("Switch IsRemembered: off", Phone.Start("colegios").Screen());
        }

        [Fact]
        public void LoggingOutReturnsToTheLoginPageWithTheRememberedAccountAndTheIndexFooterStillWorks()
        {
            var phone = Ingresar("ana@evalua.test", "ana2019");

            var screen = Menu(phone, "Cerrar Sesión");

            Assert.Equal("LoginPage", phone.CurrentPage.GetType().Name);
            Assert.Contains("Entry \"Correo electrónico\": ana@evalua.test", screen);
            // The remembered password comes back masked, and Ingresar signs in with it directly.
            Assert.Contains("Entry \"Contraseña\": ***", screen);
            phone.Run("tap Ingresar");
            Assert.Equal("IndexPage", phone.CurrentPage.GetType().Name);
            phone.Run("tap Ayuda");
            Assert.Equal("HelpPage", phone.CurrentPage.GetType().Name);
            phone.Run("back");
            // The index footer's Salir also leads back to the login page.
            phone.Run("tap Salir");
            Assert.Equal("LoginPage", phone.CurrentPage.GetType().Name);
        }

        [Fact]
        public void TheCitizenReporterEntersWithoutAnAccount()
        {
            var phone = Phone.Start("colegios");

            // The citizen entry opens a report menu with no account and stores no user.
            var screen = phone.Run("tap Reporte ciudadano");

            Assert.Contains("- Mis Reportes | Reportes en proceso", screen);
            // The label is checked as the app spells it.
            Assert.Contains("Label: Reporte cuidadano", phone.Run("tap ☰"));
            Assert.Contains("- Iniciar sesión", phone.Screen());
            Assert.Equal(0, Local<int>("select count(*) from User"));
        }

        [Fact]
        public void ANewPasswordIsMailedAndReplacesTheOldOne()
        {
            var phone = Phone.Start("colegios");
            phone.Run("tap Olvidé mi contraseña");
            phone.Run("type Correo electrónico nadie@evalua.test");
            // An address with no user behind it is refused before any mail is sent.
            Assert.Contains("Alert \"Error\": No hay ningún usuario con este correo", phone.Run("tap Enviar"));
            phone.Run("answer Aceptar");
            phone.Run("type Correo electrónico luis@evalua.test");

            Assert.Contains("En un momento recibirá un correo electrónico con una nueva contraseña.", phone.Run("tap Enviar"));
            phone.Run("answer Aceptar");
            Assert.Equal("LoginPage", phone.CurrentPage.GetType().Name);

            var correo = Assert.Single(Servidor.Correos);
            Assert.Equal("luis@evalua.test", correo.Para);
            // The new password replaces the old one, which now fails.
            Assert.Contains("Usuario o contraseña incorrectos", Ingresar("luis@evalua.test", "luis2019").Screen());
            // The mail's last word is the new password, and it signs in.
            Assert.Equal("IndexPage", Ingresar("luis@evalua.test", correo.Texto.Split(' ').Last()).CurrentPage.GetType().Name);
        }
    }
}
