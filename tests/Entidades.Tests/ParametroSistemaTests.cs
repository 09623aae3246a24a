/*
 * Checks ApiParametroSistema's listing, lookup by code and lookup by name, each signed in with a
 * fresh token. Unlike the HTTP-response methods in the other tests, these return parsed parameters
 * directly. A refused token or an unknown code comes back as null.
 */
using System.Linq;
using System.Threading.Tasks;
using Apis.SaudeApis.V1.AgendaFacil;
using Xunit;

namespace Entidades.Tests
{
    /// <summary>
    /// The system parameter calls of ApiParametroSistema.
    /// </summary>
    public class ParametroSistemaTests : AgendaFacilServer
    {
        readonly ApiParametroSistema _api = new ApiParametroSistema();

        [Fact]
        public async Task ListsEveryParameterWithItsType()
        {
            var parametros = await _api.ListarParametroSistema(await Entrar());

            // The same names come back in the same order as the server holds them.
            Assert.Equal(Servico.Estado.Parametros.Select(p => p.NmParametroSistema), parametros.Select(p => p.NmParametroSistema));
            // Each parameter carries its type as a nested object.
            Assert.Equal("Agendamento", parametros[0].TipoParametroSistema.NmTipoParametroSistema);
        }

        [Fact]
        public async Task GetsOneParameterByCode()
        {
            // Code 2 has the value "60", returned as a string.
            var parametro = await _api.ObterParametroSistemaPorCdParametroSistema(await Entrar(), 2);

            Assert.Equal(("DiasMaximosAgendamento", "60"), (parametro.NmParametroSistema, parametro.VlParametroSistema));
        }

        [Fact]
        public async Task GetsOneParameterByItsName()
        {
            // The lookup takes the full name, space included, and resolves it to code 3.
            var parametro = await _api.ObterParametroSistemaPorNmParametroSistema(await Entrar(), "Mensagem Inicial");

            Assert.Equal(3, parametro.CdParametroSistema);
        }

        [Fact]
        public async Task ARefusedTokenOrAnUnknownParameterGivesNothing()
        {
            // A refused token gives null, not an empty list.
            Assert.Null(await _api.ListarParametroSistema("desconhecido"));
            // An unknown code also gives null.
            Assert.Null(await _api.ObterParametroSistemaPorCdParametroSistema(await Entrar(), 99));
        }
    }
}
