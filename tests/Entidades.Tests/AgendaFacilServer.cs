using System;
using System.Threading.Tasks;
using Apis.SaudeApis.V1.AgendaFacil;
using Microsoft.AspNetCore.Builder;
using TestSupport;

namespace Entidades.Tests
{
    /// <summary>
    /// The stub server's health-scheduling services with fresh state for each test, APP3_SERVER
    /// pointed at them; tests check the state they hold.
    /// </summary>
    public class AgendaFacilServer : IDisposable
    {
        public const string Cpf = "12345678901";
        public const string Senha = "senha1";

        readonly WebApplication _app = StubServerHost.NewApp();

        public StubServer.AgendaFacil Servico { get; } = new StubServer.AgendaFacil();

        public AgendaFacilServer()
        {
            StubServer.AgendaFacil.Map(_app, Servico);
            StubServerHost.Use(StubServerHost.Start(_app));
        }

        /// <summary>Signs the seeded user in; the access token.</summary>
        public static async Task<string> Entrar() => (await new ApiAspNetUsers().Token(Cpf, Senha)).AccessToken;

        public void Dispose() => _app.StopAsync().GetAwaiter().GetResult();
    }
}
