/*
 * Starts the health app as the phone would and drives it with text commands (type, tap and
 * answer), each returning the resulting screen as text. Results are checked both on that text and
 * on the server's Servico state. Iniciar signs in with the seeded CPF. Agendamento(string) then
 * opens the appointment list and taps a row, and the action sheet that opens is answered with an
 * "answer" command. The constructor warms up the HTTP path once per process. Tests that point
 * APP3_PHOTO at a file clear it again.
 */
using System;
using System.IO;
using System.Linq;
using DeviceStub;
using Xunit;

namespace Entidades.Tests
{
    /// <summary>
    /// The health app as the phone starts it, driven through its pages; each job is checked on the
    /// stub server's state. The seeded user has local appointment 9001 at UBS Sé and waiting-list
    /// entry 501 for an eye doctor.
    /// </summary>
    public class SaudeAppTests : AgendaFacilServer
    {
        /// <summary>
        /// Static, so the warm-up runs once for the process even though xUnit builds a new instance
        /// for every test.
        /// </summary>
        static bool _aquecido;

        /// <summary>
        /// The first sign-in of the process compiles the whole HTTP path on both sides, which can
        /// outlast the quiet time that ends the phone's pump; one sign-in through the API comes first.
        /// </summary>
        public SaudeAppTests()
        {
            // Later instances skip the warm-up.
            if (_aquecido)
                return;
            _aquecido = true;
            // Constructors cannot await, so this blocks until the sign-in completes.
            AgendaFacilServer.Entrar().GetAwaiter().GetResult();
            // Drops the warm-up token so tests that count tokens see only their own, such as the
            // one expecting a single token after sign-in.
            Servico.Tokens.Clear();
        }

        /// <summary>Starts the app as the phone does and signs in with the seeded CPF.</summary>
        static Phone Iniciar(string senha = Senha)
        {
            var phone = Phone.Start("saude");
            phone.Run("type CPF " + Cpf);
            phone.Run("type Senha " + senha);
            phone.Run("tap Entrar");
            return phone;
        }

        /// <summary>Signs in, opens the appointment list and taps the row that contains texto.</summary>
        static Phone Agendamento(string texto)
        {
            var phone = Iniciar();
            // The list is opened through its menu icon, named by its image file.
            phone.Run("tap agendamentos.png");
            phone.Run("tap " + texto);
            return phone;
        }

        /// <summary>
        /// Overload taking an id: returns the server's record for that id, whereas the string
        /// overload returns a phone.
        /// </summary>
        StubServer.AgendaFacil.Agendamento Agendamento(long id) => Servico.Estado.Agendamentos.Single(a => a.Id == id);

        [Fact]
        public void StartsOnSignInWhereAnEmptyCpfOrAWrongPasswordIsRefusedAndTheRightOneOpensTheMenu()
        {
            var phone = Phone.Start("saude");
            // Tapping Entrar with nothing typed is refused with the same alert as a wrong
            // password.
            Assert.Contains("Alert \"Atenção\": CPF ou senha inválidos.", phone.Run("tap Entrar"));
            // The alert must be dismissed before the page takes further input.
            phone.Run("answer Ok");
            phone.Run("type CPF " + Cpf);
            phone.Run("type Senha errada1");
            phone.Run("tap Entrar");

            // Screen rereads the current display without a new command: the alert is up and Login
            // is still the page.
            Assert.Contains("Alert \"Atenção\": CPF ou senha inválidos.", phone.Screen());
            Assert.StartsWith("== NavigationPage > Login", phone.Screen());
            // A refused sign-in stores no token.
            Assert.Empty(Servico.Tokens);
            phone.Run("answer Ok");
            phone.Run("type Senha " + Senha);
            var menu = phone.Run("tap Entrar");
            Assert.Contains("SaudeMainPage", menu);
            Assert.Contains("Label: Meus Agendamentos", menu);
            // The one token stored belongs to person 1.
            Assert.Equal(1, Servico.Tokens.Single().Value);
        }

        [Fact]
        public void ChangingThePasswordRefusesABadOneAndStoresAGoodOne()
        {
            var phone = Iniciar();
            phone.Run("tap alterar_senha.png");
            phone.Run("type Senha Atual " + Senha);
            phone.Run("type Senha Nova nova");
            phone.Run("type Confirmação Senha Nova nova");

            // "nova" has four characters and is refused before anything is sent.
            Assert.Contains("A senha deve possuir no mínimo 5 caracteres", phone.Run("tap Alterar Senha"));
            phone.Run("answer Ok");
            phone.Run("type Senha Nova nova12");
            phone.Run("type Confirmação Senha Nova nova12");
            Assert.Contains("Senha alterada com sucesso.", phone.Run("tap Alterar Senha"));
            // Dismissing the success alert returns to the main menu.
            Assert.Contains("SaudeMainPage", phone.Run("answer Ok"));
            // Usuarios holds a single user, so Single reads the stored password directly.
            Assert.Equal("nova12", Servico.Estado.Usuarios.Single().Senha);
        }

        [Fact]
        public void MyDataShowsTheProfileAndSavesTheMobileButNotAnEmptyOne()
        {
            var phone = Iniciar();
            var perfil = phone.Run("tap meus_dados.png");

            Assert.Contains("Label: Maria da Silva", perfil);
            Assert.Contains("Label: Praça da Sé, 100 - Sé", perfil);
            Assert.Contains("Label: UBS Sé", perfil);
            phone.Run("type telefone celular 912345678");
            Assert.Contains("Dados salvos com sucesso.", phone.Run("tap Salvar"));
            Assert.Equal("912345678", Servico.Estado.Pessoas[0].CdCelular);
            phone.Run("answer Ok");
            // The trailing space types an empty text, clearing the field.
            phone.Run("type telefone celular ");
            Assert.Contains("Falha ao salvar os dados.", phone.Run("tap Salvar"));
            // The failed save leaves the stored number unchanged.
            Assert.Equal("912345678", Servico.Estado.Pessoas[0].CdCelular);
        }

        [Fact]
        public void TappingTheAvatarShowsThePickedPhoto()
        {
            // An empty temporary file is enough, since only its path is handed to the app.
            var foto = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("APP3_PHOTO", foto);
            try
            {
                var phone = Iniciar();
                phone.Run("tap meus_dados.png");

                var perfil = phone.Run("tap imgFoto");

                // The image shown has a path containing App3Pictures rather than the temporary
                // file's path.
                Assert.Matches("Image imgFoto: .*App3Pictures", perfil);
            }
            finally
            {
                // Cleared and deleted in finally so later tests run without a photo.
                Environment.SetEnvironmentVariable("APP3_PHOTO", null);
                File.Delete(foto);
            }
        }

        [Fact]
        public void MyAppointmentsListTheAppointmentAndTheWaitingListEntry()
        {
            var lista = Iniciar().Run("tap agendamentos.png");

            // One row for the booked appointment and one for the waiting-list entry.
            Assert.Contains("List (2):", lista);
            // Rows read as specialty, then status, then the unit and time to attend.
            Assert.Contains("- Médico Clínico | Agendado - Compareça à UBS Sé em 10/03/2099 às 09:00.", lista);
            Assert.Contains("- Médico Oftalmologista | Aguardando vaga", lista);
        }

        [Fact]
        public void BookingTheWaitingListEntryGoesThroughDistrictUnitAndSlot()
        {
            // Tapping the waiting-list row opens its action sheet.
            var phone = Agendamento("Aguardando vaga");

            // Agendar opens the district page.
            var distritos = phone.Run("answer Agendar");
            Assert.Contains("- Norte", distritos);
            Assert.Contains("- Sul", distritos);
            // Centro is left out because it has no open slots; the district search in the
            // scheduling tests keeps only districts with slots.
            Assert.DoesNotContain("Centro", distritos);
            Assert.Contains("- UBS Saúde | Endereço: Avenida Jabaquara, 900 - Saúde", phone.Run("tap Sul"));
            Assert.Contains("- 14/03/2099 14:00 | Beatriz Rocha", phone.Run("tap UBS Saúde"));
            // Tapping a slot's date books it straight away.
            Assert.Contains("Agendamento realizado com sucesso.", phone.Run("tap 14/03/2099"));
            // The booked slot is 3002, now tied to entry 501 with status "AG".
            var novo = Servico.Estado.Agendamentos.Single(a => a.IdVaga == 3002);
            Assert.Equal((501L, "AG"), (novo.IdFilaEspera, novo.Status));
            // Dismissing the alert returns to the list, where the entry's row now shows the
            // booking.
            Assert.Contains("- Médico Oftalmologista | Agendado - Compareça à UBS Saúde em 14/03/2099 às 14:00.", phone.Run("answer Ok"));
        }

        [Fact]
        public void ADistrictWhoseSlotSearchFailsSaysSo()
        {
            var phone = Agendamento("Aguardando vaga");
            phone.Run("answer Agendar");
            // Deactivating the entry after the district page has opened makes the next slot search
            // fail.
            Servico.Estado.FilaEspera.Single().Ativo = false;

            Assert.Contains("Alert \"Atenção\": Falha ao realizar a busca de vagas.", phone.Run("tap Sul"));
            // The app stays on the district page after the failure.
            Assert.Contains("SelecionarDestrito", phone.Screen());
        }

        [Fact]
        public void ReschedulingARegulatedAppointmentMovesItToTheChosenSlot()
        {
            // Adds a confirmed regulated appointment on slot 2001 for entry 501, so the list has a
            // row at UBS Santana to reschedule.
            Servico.Estado.Agendamentos.Add(new StubServer.AgendaFacil.Agendamento { Id = 9002, IdPessoa = 1, IdVaga = 2001, IdFilaEspera = 501, NrFicha = "R000501", Status = "CF" });
            var phone = Agendamento("UBS Santana");

            // Reagendar leads into the same district, unit and slot pages as booking.
            phone.Run("answer Reagendar");
            phone.Run("tap Sul");
            phone.Run("tap UBS Vila Mariana");
            Assert.Contains("Agendamento remarcado com sucesso.", phone.Run("tap 13/03/2099"));
            // The appointment keeps id 9002, moves to slot 3001 and goes back to status "AG".
            Assert.Equal((3001L, "AG"), (Agendamento(9002).IdVaga, Agendamento(9002).Status));
            Assert.Contains("Compareça à UBS Vila Mariana em 13/03/2099", phone.Run("answer Ok"));
        }

        [Fact]
        public void ConfirmingAnAppointmentFromTheList()
        {
            var phone = Agendamento("UBS Sé");

            // The sheet is titled with the specialty and offers confirm, the two cancel reasons
            // and back.
            Assert.Contains("Action sheet \"Médico Clínico\": [Confirmar] [Cancelar: não preciso mais] [Cancelar: data/hora não serve] [Voltar]", phone.Screen());
            // After confirming, the row shows the confirmed status.
            Assert.Contains("Confirmado - Compareça à UBS Sé", phone.Run("answer Confirmar"));
            Assert.Equal("CF", Agendamento(9001).Status);
        }

        [Fact]
        public void CancellingAnAppointmentFromTheListSendsTheReason()
        {
            var phone = Agendamento("UBS Sé");

            // The cancelled appointment drops off the list.
            Assert.DoesNotContain("UBS Sé", phone.Run("answer Cancelar: data/hora não serve"));
            // The chosen option sends reason id 2, and its button label is stored as the
            // justification.
            Assert.Equal(("CA", 2, "Cancelar: data/hora não serve"), (Agendamento(9001).Status, Agendamento(9001).IdMotivoCancelamento, Agendamento(9001).DcJustificativa));
        }

        [Fact]
        public void LeavingTheWaitingListFromTheList()
        {
            var phone = Agendamento("Aguardando vaga");

            // Dropping the waiting-list entry leaves one row, and the server marks the entry
            // inactive rather than removing it.
            Assert.Contains("List (1):", phone.Run("answer Não preciso mais"));
            Assert.False(Servico.Estado.FilaEspera.Single().Ativo);
        }
    }
}
