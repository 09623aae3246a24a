/*
 * Calls the scheduling methods of ApiAgendamento and the slot search of ApiVwVagaAgendamento
 * directly against the server, checking both the HTTP status and the records in Servico.Estado.
 * Every test gets a token from Entrar. Local calls act on slots 1001 to 1003, and regulated calls
 * book slots 2001 and 3001 to 3003 for waiting-list entry 501. A call on a slot of the other kind
 * answers Conflict, and a call on an appointment of the other kind answers NotFound. The tests
 * rely on the seeded state being fresh, for instance Agendamentos[0] being appointment 9001.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using App3;
using App3.Apis.SaudeApis.V1.Siga.Models;
using App3.Models;
using App3.ViewModels;
using Apis.SaudeApis.V1.AgendaFacil;
using Apis.SaudeApis.V1.Siga;
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;
using Xunit;

namespace Entidades.Tests
{
    /// <summary>
    /// The scheduling calls of ApiAgendamento and the slot searches of ApiVwVagaAgendamento. The seeded
    /// user has local appointment 9001 (slot 1002) and waiting-list entry 501 for an eye doctor.
    /// </summary>
    public class AgendamentoTests : AgendaFacilServer
    {
        /// <summary>
        /// One client per test instance; every call takes its token as an argument.
        /// </summary>
        readonly ApiAgendamento _api = new ApiAgendamento();

        /// <summary>
        /// Looks up the server's record by id; Single throws when the id is missing, so a vanished
        /// appointment fails the test here.
        /// </summary>
        StubServer.AgendaFacil.Agendamento Agendamento(long id) => Servico.Estado.Agendamentos.Single(a => a.Id == id);

        /// <summary>
        /// Lists through the API with the given token and returns ListaAgendamento, which holds
        /// both booked appointments and waiting-list rows.
        /// </summary>
        async Task<List<MsAgendamento>> Listar(string token) =>
            (await (await _api.BuscarAgendamentoUsuarioAutenticadoAsync(token)).GetValueAsync<MsBuscarAgendamento>()).ListaAgendamento;

        /// <summary>
        /// Always books for waiting-list entry 501; only the target slot varies between callers.
        /// </summary>
        async Task<HttpResponseMessage> AgendarFila(string token, long vaga) =>
            await _api.InserirAgendamentoReguladaUsuarioAutenticadoAsync(token, new MeInserirAgendamentoUsuarioAutenticadoAsync { IdFilaEspera = 501, IdVagaAgendamento = vaga });

        [Fact]
        public async Task ListingShowsTheAppointmentsAndTheWaitingListEntry()
        {
            var busca = await (await _api.BuscarAgendamentoUsuarioAutenticadoAsync(await Entrar())).GetValueAsync<MsBuscarAgendamento>();

            // ListaOpcaoNovoAgendamento carries the single option 1.
            Assert.Equal(new[] { 1 }, busca.ListaOpcaoNovoAgendamento);
            // The booked appointment comes first and the waiting-list entry second, and later
            // tests index [0] and [1] by this order.
            var (agendamento, fila) = (busca.ListaAgendamento[0], busca.ListaAgendamento[1]);
            Assert.Equal(("Agendado", 9001m, "UBS Sé"), (agendamento.StatusAgendaFacil, agendamento.VwAgendAutoAgendamento.IdAgendamento, agendamento.VwAgendAutoAgendamento.EstabelecimentoExecutante));
            // A booked appointment may be confirmed or cancelled, but not booked again.
            Assert.True(agendamento.PermiteConfirmar && agendamento.PermiteCancelar && !agendamento.PermiteAgendar);
            Assert.Equal(("Aguardando vaga", 501m, "R000501"), (fila.StatusAgendaFacil, fila.VwAgendAutoAgendamento.IdFilaEspera, fila.VwAgendAutoAgendamento.NumeroFichaAtendimento));
            // A waiting-list row may be booked or dropped, but not confirmed.
            Assert.True(fila.PermiteAgendar && fila.PermiteInativarNaoPrecisoMais && !fila.PermiteConfirmar);
            // An unknown token gets 401, not an empty list.
            var recusado = await _api.BuscarAgendamentoUsuarioAutenticadoAsync("desconhecido");
            Assert.Equal(HttpStatusCode.Unauthorized, recusado.StatusCode);
        }

        [Fact]
        public async Task BookingALocalSlotTakesIt()
        {
            var token = await Entrar();
            var me = new MeInserirAgendamentoUsuarioAutenticadoAsync { IdVagaAgendamento = 1001 };

            Assert.True((await _api.InserirAgendamentoLocalUsuarioAutenticadoAsync(token, me)).IsSuccessStatusCode);
            // Booking creates exactly one record for slot 1001, with status "AG", owned by person
            // 1.
            Assert.Single(Servico.Estado.Agendamentos, a => a.IdVaga == 1001 && a.Status == "AG" && a.IdPessoa == 1);
            // Booking the same slot a second time answers Conflict, because it is taken.
            Assert.Equal(HttpStatusCode.Conflict, (await _api.InserirAgendamentoLocalUsuarioAutenticadoAsync(token, me)).StatusCode);
            var regulada = new MeInserirAgendamentoUsuarioAutenticadoAsync { IdVagaAgendamento = 2001 };
            // The local call refuses regulated slot 2001 with Conflict.
            Assert.Equal(HttpStatusCode.Conflict, (await _api.InserirAgendamentoLocalUsuarioAutenticadoAsync(token, regulada)).StatusCode);
        }

        [Fact]
        public async Task BookingARegulatedSlotServesTheWaitingListEntry()
        {
            var token = await Entrar();

            Assert.True((await AgendarFila(token, 3002)).IsSuccessStatusCode);
            var novo = Servico.Estado.Agendamentos.Single(a => a.IdVaga == 3002);
            // The new appointment carries the waiting-list entry's id and ticket number.
            Assert.Equal((501L, "R000501"), (novo.IdFilaEspera, novo.NrFicha));
            // Once served, the entry no longer appears as a FILA_ESPERA row.
            Assert.DoesNotContain(await Listar(token), m => m.VwAgendAutoAgendamento.TipoRegistro == "FILA_ESPERA");
            // A second booking for the same entry answers Conflict while its first appointment
            // stands.
            Assert.Equal(HttpStatusCode.Conflict, (await AgendarFila(token, 3003)).StatusCode);
        }

        [Fact]
        public async Task CancellingALocalAppointmentFreesItsSlot()
        {
            var token = await Entrar();
            var me = new MeCancelarAgendamentoUsuarioAutenticadoAsync { IdAgendamento = 9001, IdMotivoCancelamento = 2, DcJustificativa = "Data não serve" };

            // Appointment 9001 is local, so the regulated cancel does not find it. The local
            // cancel that follows shows nothing was changed.
            Assert.Equal(HttpStatusCode.NotFound, (await _api.CancelarAgendamentoReguladaUsuarioAutenticadoAsync(token, me)).StatusCode);
            Assert.True((await _api.CancelarAgendamentoLocalUsuarioAutenticadoAsync(token, me)).IsSuccessStatusCode);
            // Cancelling sets status "CA" and stores both the reason id and the justification
            // text.
            Assert.Equal(("CA", 2, "Data não serve"), (Agendamento(9001).Status, Agendamento(9001).IdMotivoCancelamento, Agendamento(9001).DcJustificativa));
            var deNovo = new MeInserirAgendamentoUsuarioAutenticadoAsync { IdVagaAgendamento = 1002 };
            // Rebooking slot 1002, which 9001 held, succeeds, so cancelling freed it.
            Assert.True((await _api.InserirAgendamentoLocalUsuarioAutenticadoAsync(token, deNovo)).IsSuccessStatusCode);
        }

        [Fact]
        public async Task CancellingARegulatedAppointmentPutsTheEntryBackOnTheWaitingList()
        {
            var token = await Entrar();
            // Setup only: books slot 2001 for entry 501 so there is a regulated appointment to
            // cancel.
            await AgendarFila(token, 2001);
            var id = Servico.Estado.Agendamentos.Single(a => a.IdVaga == 2001).Id;

            var resposta = await _api.CancelarAgendamentoReguladaUsuarioAutenticadoAsync(token, new MeCancelarAgendamentoUsuarioAutenticadoAsync { IdAgendamento = id, IdMotivoCancelamento = 1 });

            Assert.True(resposta.IsSuccessStatusCode);
            Assert.Equal("CA", Agendamento(id).Status);
            // Cancelling a regulated appointment brings entry 501 back to the list as bookable.
            Assert.Contains(await Listar(token), m => m.VwAgendAutoAgendamento.IdFilaEspera == 501 && m.PermiteAgendar);
        }

        [Fact]
        public async Task ConfirmingAnAppointment()
        {
            var token = await Entrar();
            var me = new MeConfirmarAgendamentoUsuarioAutenticadoAsync { IdAgendamento = 9001 };

            Assert.True((await _api.ConfirmarAgendamentoUsuarioAutenticadoAsync(token, me)).IsSuccessStatusCode);
            // Confirming sets status "CF", and the list then stops offering confirmation.
            Assert.Equal("CF", Agendamento(9001).Status);
            Assert.False((await Listar(token))[0].PermiteConfirmar);
            // A second confirm of the same appointment answers NotFound.
            Assert.Equal(HttpStatusCode.NotFound, (await _api.ConfirmarAgendamentoUsuarioAutenticadoAsync(token, me)).StatusCode);
        }

        [Fact]
        public async Task LeavingTheWaitingList()
        {
            var token = await Entrar();
            var me = new MeInativarFilaEsperaUsuarioAutenticadoAsync { IdFilaEspera = 501, IdMotivoInativacao = "3", DsObservacao = "Já fui atendida" };

            Assert.True((await _api.InativarFilaEsperaUsuarioAutenticadoAsync(token, me)).IsSuccessStatusCode);
            var fila = Servico.Estado.FilaEspera.Single();
            // The entry is marked inactive rather than removed, keeping the reason "3" as a string
            // and the note.
            Assert.Equal((false, "3", "Já fui atendida"), (fila.Ativo, fila.IdMotivoInativacao, fila.DsObservacao));
            // Only the booked appointment is still listed.
            Assert.Single(await Listar(token));
            // An inactive entry cannot be booked: Conflict.
            Assert.Equal(HttpStatusCode.Conflict, (await AgendarFila(token, 2001)).StatusCode);
        }

        [Fact]
        public async Task ReschedulingALocalAppointmentMovesItToAFreeSlot()
        {
            var token = await Entrar();
            // Marks the seeded appointment 9001 as confirmed before moving it; after the move it
            // is back at "AG".
            Servico.Estado.Agendamentos[0].Status = "CF";

            var resposta = await _api.RemarcarAgendamentoLocalUsuarioAutenticadoAsync(token, new MeRemarcarAgendamentoUsuarioAutenticadoAsync { IdAgendamentoOrigem = 9001, IdVagaDestino = 1003 });

            Assert.True(resposta.IsSuccessStatusCode);
            // The appointment keeps its id and only changes slot, from 1002 to 1003.
            Assert.Equal((1003L, "AG"), (Agendamento(9001).IdVaga, Agendamento(9001).Status));
            var regulada = new MeRemarcarAgendamentoUsuarioAutenticadoAsync { IdAgendamentoOrigem = 9001, IdVagaDestino = 2001 };
            // Local rescheduling onto regulated slot 2001 answers Conflict.
            Assert.Equal(HttpStatusCode.Conflict, (await _api.RemarcarAgendamentoLocalUsuarioAutenticadoAsync(token, regulada)).StatusCode);
        }

        [Fact]
        public async Task ReschedulingARegulatedAppointmentKeepsItsSpecialty()
        {
            var token = await Entrar();
            await AgendarFila(token, 2001);
            var id = Servico.Estado.Agendamentos.Single(a => a.IdVaga == 2001).Id;

            var resposta = await _api.RemarcarAgendamentoReguladoUsuarioAutenticadoAsync(token, new MeRemarcarAgendamentoUsuarioAutenticadoAsync { IdAgendamentoOrigem = id, IdVagaDestino = 3003 });

            Assert.True(resposta.IsSuccessStatusCode);
            // The appointment moves from 2001 to 3003 and keeps its id; 3003 is one of the
            // eye-doctor slots listed by the district search below.
            Assert.Equal(3003, Agendamento(id).IdVaga);
            var local = new MeRemarcarAgendamentoUsuarioAutenticadoAsync { IdAgendamentoOrigem = 9001, IdVagaDestino = 3002 };
            // The regulated call does not find local appointment 9001.
            Assert.Equal(HttpStatusCode.NotFound, (await _api.RemarcarAgendamentoReguladoUsuarioAutenticadoAsync(token, local)).StatusCode);
        }

        [Fact]
        public async Task ReschedulingByTicketNumber()
        {
            // Ticket "L009001" identifies appointment 9001, as the final check shows; no
            // appointment id is sent.
            var me = new MeRemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync { NrFichaAtendimento = "L009001", IdVagaDestino = 1001 };

            var resposta = await _api.RemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync(await Entrar(), me);

            Assert.True(resposta.IsSuccessStatusCode);
            Assert.Equal(1001, Agendamento(9001).IdVaga);
        }

        [Fact]
        public async Task DistrictSearchOfTheWaitingListEntryKeepsTheDistrictsWithSlots()
        {
            var usuario = new UsuarioAutenticado { Token = await Entrar() };
            var fila = new MsAgendamentoBind { MsAgendamento = (await Listar(usuario.Token))[1] };
            // The view model gets a null first argument and empty lists, because only
            // BuscarDistritos is exercised.
            var vm = new SelecionarDestritoViewModel(null, fila, usuario, new List<MsAgendamentoBind>(), new List<Entidades.VwVagaAgendamentoDistrito>(), false);

            await vm.BuscarDistritos(usuario, fila);

            // Only districts with open slots are kept, with their counts: Norte has 2 and Sul has
            // 3. District 1 is absent, which matches the empty search at the end of the next test.
            Assert.Equal(new[] { (2m, "Norte", 2), (3m, "Sul", 3) }, vm.ListaDist.Select(d => (d.IdDistrito, d.NmDistrito, d.QtdVaga)));
        }

        [Fact]
        public async Task SlotSearchByDistrictListsItsOpenSlotsForTheSpecialty()
        {
            var token = await Entrar();
            var api = new ApiVwVagaAgendamento();
            // Searches district 3 for entry 501, with its ticket and establishment 101.
            var me = new MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync { IdDistrito = 3, IdFilaEspera = 501, NrFichaAtendimento = "R000501", IdEstabelecimentoSaudePk = 101 };

            var vagas = await (await api.BuscarVwVagaAgendamentoReguladaPorDistritoAsync(token, me)).GetValueAsync<List<Entidades.Siga.VwVagaAgendamento>>();

            // The three open slots of district 3 come back in id order.
            Assert.Equal(new long?[] { 3001, 3002, 3003 }, vagas.Select(v => v.IdVagaAgendamentoPk));
            Assert.Equal(("UBS Vila Mariana", "Médico Oftalmologista", "Beatriz Rocha"), (vagas[0].NmFants, vagas[0].DsAtividadeProfissional, vagas[0].NmPessoaProfissional));
            me.IdDistrito = 1;
            // The same request for district 1 gives an empty list, not an error.
            Assert.Empty(await (await api.BuscarVwVagaAgendamentoReguladaPorDistritoAsync(token, me)).GetValueAsync<List<Entidades.Siga.VwVagaAgendamento>>());
        }
    }
}
