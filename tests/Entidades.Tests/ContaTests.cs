/*
 * Exercises ApiAspNetUsers against the server: token sign-in, the pre-registration code flow,
 * registration, password change, address lookup by CEP, and the reference-UBS and UBS-by-code
 * searches. Results are checked on Servico.Tokens, PreCadastros, Mensagens and Estado. The seeded
 * user, person 1, signs in with Cpf and Senha. A second citizen, person 2, has no user yet, and
 * the shared pre-registration request targets that citizen. Codes are read back from
 * PreCadastros[2] so the tests can complete registration.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using App3;
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using App3.Models;
using Apis.SaudeApis.V1.AgendaFacil;
using Apis.SaudeApis.V1.AgendaFacil.Models;
using Entidades.AgendaFacil;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Entidades.Tests
{
    /// <summary>
    /// The account, address and UBS calls of ApiAspNetUsers against the stub server.
    /// </summary>
    public class ContaTests : AgendaFacilServer
    {
        readonly ApiAspNetUsers _api = new ApiAspNetUsers();

        /// <summary>
        /// Its CPF and birth date must match the seeded person 2; a different birth date for the
        /// same CPF is refused with NotFound further down.
        /// </summary>
        static readonly MePreCadastrarAdf Joao = new MePreCadastrarAdf
        {
            NrCpf = "98765432100", DtNascimento = new DateTime(1992, 11, 23), NrCelular = "11912345678", NmEmail = "joao@example.com"
        };

        [Fact]
        public async Task SignInGivesATokenTheServerHoldsForTheUser()
        {
            // Token returns an object whose IsError, Error and AccessToken fields are read rather
            // than an HTTP response.
            var resposta = await _api.Token(Cpf, Senha);

            Assert.False(resposta.IsError);
            // The server maps the issued access token to person id 1.
            Assert.Equal(1, Servico.Tokens[resposta.AccessToken]);
        }

        [Fact]
        public async Task AWrongPasswordIsRefusedAndAnUnknownTokenIsNotLetIn()
        {
            var resposta = await _api.Token(Cpf, "errada1");

            Assert.True(resposta.IsError);
            // A bad password gives the OAuth error code invalid_grant.
            Assert.Equal("invalid_grant", resposta.Error);
            // A failed sign-in stores no token at all.
            Assert.Empty(Servico.Tokens);
            var perfil = await _api.InformacoesMobileUsuarioAutenticadoAsync("desconhecido", new MeInformacoesMobileUsuarioAutenticado());
            Assert.Equal(HttpStatusCode.Unauthorized, perfil.StatusCode);
        }

        [Fact]
        public async Task MobileProfileIsTheTokensCitizenWithAgeAndReferenceUbs()
        {
            var resposta = await _api.InformacoesMobileUsuarioAutenticadoAsync(await Entrar(), new MeInformacoesMobileUsuarioAutenticado());
            var usuario = await resposta.GetValueAsync<UsuarioAutenticado>();

            Assert.Equal(("Maria da Silva", "987654321"), (usuario.Pessoa.NmPessoa, usuario.Pessoa.CdCelular));
            Assert.Equal("UBS Sé", usuario.EstabelecimentoSaude.NmFants);
            var hoje = DateTime.Today;
            // The expected age is the current year minus 1980, less one until the birthday month
            // and day are reached. For a year Y it is Y−1981 before that day and Y−1980 from it
            // on.
            Assert.Equal(hoje.Year - 1980 - (hoje < new DateTime(hoje.Year, 5, 10) ? 1 : 0), usuario.Idade);
        }

        [Fact]
        public async Task PreRegisteringSendsOneAdfCodeToThePhoneAndTheEmail()
        {
            var resposta = await _api.PreCadastrarAdf(Joao);

            Assert.True(resposta.IsSuccessStatusCode);
            // The code is kept under 2, the same number the registered user later gets as
            // IdPessoa.
            var codigo = Servico.PreCadastros[2].Codigo;
            Assert.Matches("^[0-9]{5}$", codigo);
            // Exactly two messages go out, to the mobile first and then to the email.
            Assert.Equal(new[] { "11912345678", "joao@example.com" }, Servico.Mensagens.Select(m => m.Destino));
            // Each message text ends with the code.
            Assert.All(Servico.Mensagens, m => Assert.EndsWith(codigo, m.Texto));
        }

        [Fact]
        public async Task ResendingSendsTheSameCodeAgainByPhoneOrByEmail()
        {
            await _api.PreCadastrarAdf(Joao);

            Assert.True((await _api.ReenviarAdfCelular(new MeReenviarAdfCelular { NrCpf = Joao.NrCpf })).IsSuccessStatusCode);
            Assert.True((await _api.ReenviarAdfEmail(new MeReenviarAdfEmail { NrCpf = Joao.NrCpf })).IsSuccessStatusCode);
            // Skip(2) passes over the two pre-registration messages; each resend adds one, in call
            // order.
            Assert.Equal(new[] { "11912345678", "joao@example.com" }, Servico.Mensagens.Skip(2).Select(m => m.Destino));
            // All four messages share one text, so resending reuses the code rather than drawing a
            // new one.
            Assert.Single(Servico.Mensagens.Select(m => m.Texto).Distinct());
            // The seeded CPF was never pre-registered, so there is nothing to resend: NotFound.
            var semPreCadastro = await _api.ReenviarAdfEmail(new MeReenviarAdfEmail { NrCpf = Cpf });
            Assert.Equal(HttpStatusCode.NotFound, semPreCadastro.StatusCode);
        }

        [Fact]
        public async Task RegisteringWithTheAdfCodeMakesAUserWhoCanSignIn()
        {
            await _api.PreCadastrarAdf(Joao);
            // The email and mobile differ from the pre-registration values, and registration
            // stores the new ones.
            var input = new CadastrarInput
            {
                CodigoAutorizador = Servico.PreCadastros[2].Codigo, Cpf = Joao.NrCpf, DataNascimento = Joao.DtNascimento,
                Email = "joao.souza@example.com", Celular = "11955554444", Senha = "joao12"
            };

            var resposta = await _api.Cadastrar(input);

            Assert.True(resposta.IsSuccessStatusCode);
            Assert.Contains(Servico.Estado.Usuarios, u => u.Login == Joao.NrCpf && u.IdPessoa == 2);
            var pessoa = Servico.Estado.Pessoas.Single(p => p.IdPessoaPk == 2);
            // The mobile "11955554444" is split into area code "11" and number "955554444".
            Assert.Equal(("joao.souza@example.com", "11", "955554444"), (pessoa.NmEmail, pessoa.CdDddCel, pessoa.CdCelular));
            // The password chosen at registration works for sign-in at once.
            Assert.False((await _api.Token(Joao.NrCpf, "joao12")).IsError);
        }

        [Fact]
        public async Task RegistrationIsRefusedForAWrongCodeAnUnknownCitizenOrAnExistingUser()
        {
            await _api.PreCadastrarAdf(Joao);
            // Picks a five-digit code sure to differ from the real one: "11111" when the real code
            // is "00000", otherwise "00000".
            var errado = Servico.PreCadastros[2].Codigo == "00000" ? "11111" : "00000";
            var input = new CadastrarInput { CodigoAutorizador = errado, Cpf = Joao.NrCpf, DataNascimento = Joao.DtNascimento, Celular = "11955554444", Senha = "joao12" };

            // A wrong code gives BadRequest and creates no user for person 2.
            Assert.Equal(HttpStatusCode.BadRequest, (await _api.Cadastrar(input)).StatusCode);
            Assert.DoesNotContain(Servico.Estado.Usuarios, u => u.IdPessoa == 2);
            // The CPF alone does not identify the citizen: with a birth date that does not match,
            // pre-registration answers NotFound.
            var desconhecido = new MePreCadastrarAdf { NrCpf = Joao.NrCpf, DtNascimento = new DateTime(1990, 1, 1) };
            Assert.Equal(HttpStatusCode.NotFound, (await _api.PreCadastrarAdf(desconhecido)).StatusCode);
            var maria = new MePreCadastrarAdf { NrCpf = Cpf, DtNascimento = new DateTime(1980, 5, 10) };
            // A citizen who already has a user gets Conflict.
            Assert.Equal(HttpStatusCode.Conflict, (await _api.PreCadastrarAdf(maria)).StatusCode);
        }

        [Fact]
        public async Task ChangingThePasswordNeedsTheCurrentOne()
        {
            var token = await Entrar();

            // AlterarSenha returns a bool. A wrong current password gives false and changes
            // nothing, as the stored password checked next shows.
            Assert.False(await _api.AlterarSenha(token, new AlterarSenhaInput { SenhaAtual = "errada1", NovaSenha = "nova12" }));
            Assert.True(await _api.AlterarSenha(token, new AlterarSenhaInput { SenhaAtual = Senha, NovaSenha = "nova12" }));
            Assert.Equal("nova12", Servico.Estado.Usuarios.Single(u => u.Login == Cpf).Senha);
            // An unknown token also gives false rather than an error status.
            Assert.False(await _api.AlterarSenha("desconhecido", new AlterarSenhaInput { SenhaAtual = "nova12", NovaSenha = "outra3" }));
        }

        [Fact]
        public async Task AddressByCep()
        {
            var resposta = await _api.ObterEnderecoPorCep(new MeObterEnderecoPorCep { NrCep = "02011000" });
            // The CEP answer is read as raw JSON, with the fields logradouro, bairro and uf.
            var endereco = await resposta.GetValueAsync<JObject>();

            Assert.Equal(("Rua Voluntários da Pátria", "Santana", "SP"), ((string)endereco["logradouro"], (string)endereco["bairro"], (string)endereco["uf"]));
            var desconhecido = await _api.ObterEnderecoPorCep(new MeObterEnderecoPorCep { NrCep = "99999999" });
            // An unknown CEP gives NotFound.
            Assert.Equal(HttpStatusCode.NotFound, desconhecido.StatusCode);
        }

        [Fact]
        public async Task ReferenceUbsOfACepIsTheOneNearestItsAddress()
        {
            // The CEP is turned into an address, and the UBS nearest to that address is returned:
            // code 104.
            var resposta = await _api.BuscarUbsReferencia(new MeBuscarUbsReferencia { NrCep = "04302000" });
            var ubs = await resposta.GetValueAsync<Ubs>();

            Assert.Equal((104, "UBS Saúde"), (ubs.CdUbs, ubs.EstabelecimentoSaude.NmFants));
        }

        [Fact]
        public async Task ReferenceUbsOfAPointIsTheNearestOne()
        {
            // The nearest UBS to the given point is code 103.
            var resposta = await _api.BuscarUbsReferenciaLatLongAsync(new MeBuscarUbsReferenciaLatLong { Lat = -23.585, Lng = -46.63 });
            var ubs = await resposta.GetValueAsync<Ubs>();

            Assert.Equal((103, "UBS Vila Mariana"), (ubs.CdUbs, ubs.EstabelecimentoSaude.NmFants));
        }

        [Fact]
        public async Task UbsByCode()
        {
            var ubs = await (await _api.BuscarUbsPorIdUbs(102)).GetValueAsync<Ubs>();

            // UBS 102 is in AgendaFacil but not in ESF; an unknown code gives NotFound.
            Assert.Equal((102, true, false, "UBS Santana"), (ubs.CdUbs, ubs.InAgendaFacil, ubs.InEsf, ubs.EstabelecimentoSaude.NmFants));
            Assert.Equal(HttpStatusCode.NotFound, (await _api.BuscarUbsPorIdUbs(999)).StatusCode);
        }
    }
}
