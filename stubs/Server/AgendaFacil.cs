// Stand-in for the health-scheduling services: the identity server's token endpoint, the AgendaFacil
// portal API (account, addresses, UBS, system parameters), the scheduling and slot-search APIs and
// Google's geocoding and places calls; every answer is computed from the state in data/agendafacil.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using App3.Apis.SaudeApis.V1.AgendaFacil.Models;
using App3.Apis.SaudeApis.V1.Siga.Models;
using App3.Models;
using Entidades;
using Entidades.AgendaFacil;
using Entidades.Siga;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using SH0768_APIS.V1.Siga.Modelos;
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;

namespace StubServer
{
    public class AgendaFacil
    {
        public class Usuario { public string Login, Senha; public int IdPessoa; }
        public class Distrito { public int Id; public string Nome; }
        public class Unidade { public int CdUbs, IdDistrito; public string NmFants, Logradouro, Numero, Bairro, Telefone; public bool InAgendaFacil, InEsf; public double Lat, Lng; }
        public class Atividade { public int Id, IdProcedimento; public string CdSus, Ds, CdProcedimentoSus, DsProcedimento; }
        public class Profissional { public int Id, IdAtividade; public string Nome; }
        public class Vaga { public long Id; public DateTime DhVaga; public int CdUbs, IdProfissional; public bool Regulada; }
        public class Fila { public long Id; public int IdPessoa, IdAtividade, IdEstabelecimentoSolicitante; public string NrFicha, IdMotivoInativacao, DsObservacao; public bool Ativo; }
        public class Agendamento { public long Id, IdVaga; public long? IdFilaEspera; public int IdPessoa; public string NrFicha, Status, DcJustificativa; public int IdMotivoCancelamento; }
        public class Endereco
        {
            public string PlaceId, Cep, Rua, Numero, Bairro, Cidade, Uf; public double Lat, Lng;
            public string Formatado => $"{Rua}, {Numero} - {Bairro}, {Cidade} - {Uf}, {Cep.Substring(0, 5)}-{Cep.Substring(5)}, Brasil";
        }
        public class PreCadastro { public int IdPessoa; public string Codigo, NrCelular, NmEmail; }
        public class Mensagem { public string Destino, Texto; }
        public class Dados
        {
            public List<Pessoa> Pessoas; public List<Usuario> Usuarios; public List<Distrito> Distritos; public List<Unidade> Ubs;
            public List<Atividade> Atividades; public List<Profissional> Profissionais; public List<Vaga> Vagas; public List<Fila> FilaEspera;
            public List<Agendamento> Agendamentos; public List<Endereco> Enderecos; public List<ParametroSistema> Parametros;
        }

        public Dados Estado { get; }
        public Dictionary<string, int> Tokens { get; } = new Dictionary<string, int>();
        public Dictionary<int, PreCadastro> PreCadastros { get; } = new Dictionary<int, PreCadastro>();
        /// <summary>The SMS and e-mails sent: ADF codes.</summary>
        public List<Mensagem> Mensagens { get; } = new List<Mensagem>();
        readonly Random _random = new Random();

        public AgendaFacil()
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true };
            Estado = JsonSerializer.Deserialize<Dados>(File.ReadAllText(Path.Combine(Server.DataFolder, "agendafacil.json")), options);
        }

        public static void Map(WebApplication app, AgendaFacil s)
        {
            app.MapPost("/portal.example/servidoridentidade/core/connect/token", async (HttpRequest r) =>
            {
                var f = await r.ReadFormAsync();
                lock (s) return s.Token(f["grant_type"], f["username"], f["password"], f["scope"]);
            });
            var portal = app.MapGroup("/portal.example/webapis/Api/V1/AgendaFacil");
            portal.MapPost("/Usuario/InformacoesMobileUsuarioAutenticadoAsync", (HttpRequest r) => s.Autorizado(r, p => Results.Ok(s.Informacoes(p))));
            portal.MapPost("/Conta/CadastrarAsync", (MeCadastrar me) => s.Sync(() => s.Cadastrar(me)));
            portal.MapPost("/Conta/PreCadastrarAdfAsync", (MePreCadastrarAdf me) => s.Sync(() => s.PreCadastrar(me)));
            portal.MapPost("/Conta/ReenviarAdfCelularAsync", (MeReenviarAdfCelular me) => s.Sync(() => s.Reenviar(me.NrCpf, p => p.NrCelular)));
            portal.MapPost("/Conta/ReenviarAdfEmailAsync", (MeReenviarAdfEmail me) => s.Sync(() => s.Reenviar(me.NrCpf, p => p.NmEmail)));
            portal.MapPost("/Conta/ObterEnderecoPorCepAsync", (MeObterEnderecoPorCep me) => s.PorCep(me.NrCep, e => Results.Ok(new { e.Cep, Logradouro = e.Rua, e.Bairro, e.Cidade, e.Uf })));
            portal.MapPost("/Conta/BuscarUbsReferenciaAsync", (MeBuscarUbsReferencia me) => s.PorCep(me.NrCep, e => Results.Ok(s.UbsReferencia(e.Lat, e.Lng))));
            portal.MapPost("/Conta/BuscarUbsReferenciaLatLongAsync", (MeBuscarUbsReferenciaLatLong me) => Results.Ok(s.UbsReferencia(me.Lat, me.Lng)));
            portal.MapPut("/Conta/AlterarSenhaAsync", (HttpRequest r, MeAlterarSenha me) => s.Autorizado(r, p => s.AlterarSenha(p, me)));
            portal.MapPut("/Usuario/AlterarDadosUsuarioAutenticadoAsync", (HttpRequest r, Pessoa me) => s.Autorizado(r, p => AlterarDados(p, me)));
            portal.MapGet("/Ubs/ObterUbsPorCdUbsAsync", (int cdUbs) =>
                s.Estado.Ubs.FirstOrDefault(u => u.CdUbs == cdUbs) is Unidade u ? Results.Ok(UbsDe(u)) : Results.NotFound());
            portal.MapGet("/ParametroSistema/ListarParametroSistemaAsync", (HttpRequest r) => s.Autorizado(r, p => Results.Ok(s.Estado.Parametros)));
            portal.MapGet("/ParametroSistema/ObterParametroSistemaPorCdParametroSistemaAsync", (HttpRequest r, int cdParametroSistema) =>
                s.Autorizado(r, p => s.Parametro(x => x.CdParametroSistema == cdParametroSistema)));
            portal.MapGet("/ParametroSistema/ObterParametroSistemaPorNmParametroSistemaAsync", (HttpRequest r, string nmParametroSistema) =>
                s.Autorizado(r, p => s.Parametro(x => x.NmParametroSistema == nmParametroSistema)));

            var ag = app.MapGroup("/scheduling.example/webapis/Api/V1/AgendaFacil/Agendamento");
            ag.MapGet("/BuscarAgendamentoUsuarioAutenticadoAsync", (HttpRequest r) => s.Autorizado(r, p => Results.Ok(s.Buscar(p))));
            ag.MapPost("/InserirAgendamentoLocalUsuarioAutenticadoAsync", (HttpRequest r, MeInserirAgendamentoUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.Inserir(p, me, false)));
            ag.MapPost("/InserirAgendamentoReguladaUsuarioAutenticadoAsync", (HttpRequest r, MeInserirAgendamentoUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.Inserir(p, me, true)));
            ag.MapPost("/CancelarAgendamentoLocalUsuarioAutenticadoAsync", (HttpRequest r, MeCancelarAgendamentoUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.Cancelar(p, me, false)));
            ag.MapPost("/CancelarAgendamentoReguladaUsuarioAutenticadoAsync", (HttpRequest r, MeCancelarAgendamentoUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.Cancelar(p, me, true)));
            ag.MapPost("/ConfirmarAgendamentoUsuarioAutenticadoAsync", (HttpRequest r, MeConfirmarAgendamentoUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.Confirmar(p, me.IdAgendamento)));
            ag.MapPost("/InativarFilaEsperaUsuarioAutenticadoAsync", (HttpRequest r, MeInativarFilaEsperaUsuarioAutenticadoAsync me) => s.Autorizado(r, p => s.InativarFila(p, me)));
            ag.MapPost("/RemarcarAgendamentoLocalUsuarioAutenticadoAsync", (HttpRequest r, MeRemarcarAgendamentoUsuarioAutenticadoAsync me) =>
                s.Autorizado(r, p => s.Remarcar(s.Ativo(p, a => a.Id == me.IdAgendamentoOrigem, false), me.IdVagaDestino)));
            ag.MapPost("/RemarcarAgendamentoReguladoUsuarioAutenticadoAsync", (HttpRequest r, MeRemarcarAgendamentoUsuarioAutenticadoAsync me) =>
                s.Autorizado(r, p => s.Remarcar(s.Ativo(p, a => a.Id == me.IdAgendamentoOrigem, true), me.IdVagaDestino)));
            ag.MapPost("/RemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync", (HttpRequest r, MeRemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync me) =>
                s.Autorizado(r, p => s.Remarcar(s.Ativo(p, a => a.NrFicha == me.NrFichaAtendimento, null), me.IdVagaDestino)));

            var siga = app.MapGroup("/scheduling.example/webapis/Api/V1/Siga/VwVagaAgendamento");
            siga.MapPost("/BuscarVwVagaAgendamentoReguladaDistritoPorFiltroAsync", (HttpRequest r, MeBuscarVwVagaAgendamentoReguladaUsuarioAutenticadoAsync me) =>
                s.Autorizado(r, p => s.VagasDaFila(p, me.IdFilaEspera, me.NrFichaAtendimento, vagas => s.Estado.Distritos.Select(d => new VwVagaAgendamentoDistrito
                {
                    IdDistrito = d.Id, NmDistrito = d.Nome, QtdVaga = vagas.Count(v => s.UnidadeDa(v).IdDistrito == d.Id)
                }))));
            siga.MapPost("/BuscarVwVagaAgendamentoReguladaPorDistritoAsync", (HttpRequest r, MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync me) =>
                s.Autorizado(r, p => s.VagasDaFila(p, me.IdFilaEspera, me.NrFichaAtendimento, vagas => vagas.Where(v => s.UnidadeDa(v).IdDistrito == me.IdDistrito).Select(s.VwVaga))));

            var google = app.MapGroup("/maps.googleapis.com/maps/api");
            google.MapGet("/geocode/xml", (string latlng) => s.Geocode(latlng));
            // A missing input is treated as empty here and so matches every stored address, while
            // Google answers INVALID_REQUEST when input is absent. Matching here is a
            // case-insensitive substring test on the stored formatted address, not a place
            // prediction.
            google.MapGet("/place/autocomplete/xml", (string input) => Xml("AutocompletionResponse",
                s.Estado.Enderecos.Where(e => e.Formatado.Contains(input ?? "", StringComparison.OrdinalIgnoreCase))
                    .Select(e => new XElement("prediction", new XElement("description", e.Formatado), new XElement("place_id", e.PlaceId)))));
            google.MapGet("/place/details/xml", (string place_id) => Xml("PlaceDetailsResponse",
                s.Estado.Enderecos.Where(e => e.PlaceId == place_id).Select(Resultado).Take(1), "NOT_FOUND"));
        }

        IResult Sync(Func<IResult> f)
        {
            lock (this) return f();
        }

        /// <summary>Runs f for the citizen whose bearer token the request carries; 401 without one.</summary>
        IResult Autorizado(HttpRequest r, Func<Pessoa, IResult> f)
        {
            lock (this)
                return Tokens.TryGetValue(Server.Bearer(r), out var id)
                    ? f(Estado.Pessoas.First(p => p.IdPessoaPk == id))
                    : Results.Unauthorized();
        }

        IResult Token(string grantType, string login, string senha, string scope)
        {
            if (grantType != "password")
                return Results.BadRequest(new { error = "unsupported_grant_type" });
            var usuario = Estado.Usuarios.FirstOrDefault(u => u.Login == login && u.Senha == senha);
            if (usuario == null)
                return Results.BadRequest(new { error = "invalid_grant", error_description = "Usuário ou senha inválidos." });
            var token = Guid.NewGuid().ToString("N");
            Tokens[token] = usuario.IdPessoa;
            // A token issued here stays valid for as long as the server runs, whatever expires_in
            // says, while an OAuth 2.0 server stops accepting a token once its lifetime has
            // passed.
            return Results.Ok(new { access_token = token, token_type = "Bearer", expires_in = 3600, scope });
        }

        UsuarioAutenticado Informacoes(Pessoa p)
        {
            var nascimento = p.DtNascimento ?? DateTime.Today;
            var idade = DateTime.Today.Year - nascimento.Year;
            if (nascimento.AddYears(idade) > DateTime.Today)
                idade--;
            var ubs = Estado.Ubs.FirstOrDefault(u => u.CdUbs == p.IdEstabSaudeVinculoFk);
            return new UsuarioAutenticado { Pessoa = p, Idade = idade, EstabelecimentoSaude = ubs == null ? null : new EstabelecimentoSaude { NmFants = ubs.NmFants } };
        }

        Pessoa Cidadao(string cpf, string cns, DateTime nascimento) => Estado.Pessoas.FirstOrDefault(p =>
            ((cpf != null && p.CdCpf == cpf) || (cns != null && p.CdCns == cns)) && p.DtNascimento?.Date == nascimento.Date);

        /// <summary>Pre-registration: the citizen gets a five-digit ADF code on the phone and e-mail given.</summary>
        IResult PreCadastrar(MePreCadastrarAdf me)
        {
            var pessoa = Cidadao(me.NrCpf, me.NrCns, me.DtNascimento);
            if (pessoa == null)
                return Results.NotFound("Cidadão não encontrado.");
            if (Estado.Usuarios.Any(u => u.IdPessoa == pessoa.IdPessoaPk))
                return Results.Conflict("Usuário já cadastrado.");
            var pre = PreCadastros[pessoa.IdPessoaPk] = new PreCadastro
            {
                IdPessoa = pessoa.IdPessoaPk, Codigo = _random.Next(100000).ToString("D5"), NrCelular = me.NrCelular, NmEmail = me.NmEmail
            };
            Enviar(pre, pre.NrCelular);
            Enviar(pre, pre.NmEmail);
            return Results.Ok();
        }

        void Enviar(PreCadastro pre, string destino)
        {
            Mensagens.Add(new Mensagem { Destino = destino, Texto = $"Seu código Agenda Fácil: {pre.Codigo}" });
            Server.Sent(destino, Mensagens[^1].Texto);
        }

        IResult Reenviar(string cpf, Func<PreCadastro, string> destino)
        {
            var pre = PreCadastros.Values.FirstOrDefault(x => Estado.Pessoas.Any(p => p.IdPessoaPk == x.IdPessoa && p.CdCpf == cpf));
            if (pre == null)
                return Results.NotFound("Pré-cadastro não encontrado.");
            Enviar(pre, destino(pre));
            return Results.Ok();
        }

        /// <summary>Registration: with the ADF code of the pre-registration, the citizen becomes a user whose login is the CPF.</summary>
        IResult Cadastrar(MeCadastrar me)
        {
            var pessoa = Cidadao(me.NrCpf, me.NrCns, me.DtNascimento);
            if (pessoa == null || !PreCadastros.TryGetValue(pessoa.IdPessoaPk, out var pre) || pre.Codigo != me.CdAutorizador)
                return Results.BadRequest("Código autorizador inválido.");
            Estado.Usuarios.Add(new Usuario { Login = pessoa.CdCpf ?? pessoa.CdCns, Senha = me.VlSenha, IdPessoa = pessoa.IdPessoaPk });
            pessoa.NmEmail = me.NmEmail;
            pessoa.CdDddCel = me.NrCelular?.Substring(0, 2);
            pessoa.CdCelular = me.NrCelular?.Substring(2);
            PreCadastros.Remove(pessoa.IdPessoaPk);
            return Results.Ok();
        }

        IResult AlterarSenha(Pessoa p, MeAlterarSenha me)
        {
            var usuario = Estado.Usuarios.First(u => u.IdPessoa == p.IdPessoaPk);
            if (usuario.Senha != me.VlSenhaAtual)
                return Results.BadRequest("Senha atual incorreta.");
            usuario.Senha = me.VlSenhaNova;
            return Results.Ok();
        }

        /// <summary>The profile's contact fields, e-mail and mobile required; the CPF only where none is on record.</summary>
        static IResult AlterarDados(Pessoa p, Pessoa me)
        {
            if (string.IsNullOrWhiteSpace(me.NmEmail) || string.IsNullOrWhiteSpace(me.CdDddCel) || string.IsNullOrWhiteSpace(me.CdCelular))
                return Results.BadRequest("E-mail e celular são obrigatórios.");
            if (string.IsNullOrEmpty(p.CdCpf))
                p.CdCpf = me.CdCpf;
            (p.NmEmail, p.CdDddCel, p.CdCelular, p.CdDddTel, p.CdTelefone, p.CdDddTelCom, p.CdTelComercial) =
                (me.NmEmail, me.CdDddCel, me.CdCelular, me.CdDddTel, me.CdTelefone, me.CdDddTelCom, me.CdTelComercial);
            return Results.Ok();
        }

        IResult PorCep(string cep, Func<Endereco, IResult> f) =>
            Estado.Enderecos.FirstOrDefault(e => e.Cep == cep) is Endereco e ? f(e) : Results.NotFound("CEP não encontrado.");

        static double Km(double lat1, double lng1, double lat2, double lng2) =>
            Math.Sqrt(Math.Pow((lat2 - lat1) * 110.57, 2) + Math.Pow((lng2 - lng1) * 111.32 * Math.Cos(lat1 * Math.PI / 180), 2));

        /// <summary>The reference UBS of a point: the nearest one.</summary>
        Ubs UbsReferencia(double lat, double lng) => UbsDe(Estado.Ubs.OrderBy(u => Km(lat, lng, u.Lat, u.Lng)).First());

        static Ubs UbsDe(Unidade u) => new Ubs { CdUbs = u.CdUbs, InAgendaFacil = u.InAgendaFacil, InEsf = u.InEsf, EstabelecimentoSaude = new EstabelecimentoSaude { NmFants = u.NmFants } };

        IResult Parametro(Func<ParametroSistema, bool> f) =>
            Estado.Parametros.FirstOrDefault(f) is ParametroSistema p ? Results.Ok(p) : Results.NotFound();

        Unidade UnidadeDa(Vaga v) => Estado.Ubs.First(u => u.CdUbs == v.CdUbs);
        Profissional ProfissionalDa(Vaga v) => Estado.Profissionais.First(p => p.Id == v.IdProfissional);
        Atividade AtividadeDe(int id) => Estado.Atividades.First(a => a.Id == id);
        Vaga VagaDe(long id) => Estado.Vagas.First(v => v.Id == id);
        bool Livre(Vaga v) => !Estado.Agendamentos.Any(a => a.IdVaga == v.Id && a.Status != "CA");
        /// <summary>An active waiting-list entry with no live appointment is still waiting for a slot.</summary>
        bool Aguardando(Fila f) => f.Ativo && !Estado.Agendamentos.Any(a => a.IdFilaEspera == f.Id && a.Status != "CA");

        VwVagaAgendamento VwVaga(Vaga v)
        {
            var (u, p) = (UnidadeDa(v), ProfissionalDa(v));
            var a = AtividadeDe(p.IdAtividade);
            return new VwVagaAgendamento
            {
                IdVagaAgendamentoPk = v.Id, DhVaga = v.DhVaga, IdStatusVagaFk = 1, IdAtividadeProfissionalFk = a.Id, CdAtividadeProfissionalSus = a.CdSus, DsAtividadeProfissional = a.Ds,
                IdProcedimentoFk = a.IdProcedimento, CdProcedimentoSus = a.CdProcedimentoSus, DsProcedimento = a.DsProcedimento, IdPessoaFkProfissional = p.Id, NmPessoaProfissional = p.Nome,
                IdEstabelecimentoSaudeFk = u.CdUbs, NmFants = u.NmFants, NmBairro = u.Bairro, NmLogr = u.Logradouro, NmNumero = u.Numero, CdTelefEstablSaud = u.Telefone
            };
        }

        /// <summary>The open regulated slots of the specialty of the user's active waiting-list entry (waiting, or booked and to be rescheduled).</summary>
        IResult VagasDaFila<T>(Pessoa p, long? idFila, string nrFicha, Func<IEnumerable<Vaga>, IEnumerable<T>> f)
        {
            var fila = Estado.FilaEspera.FirstOrDefault(x => x.IdPessoa == p.IdPessoaPk && x.Ativo && (x.Id == idFila || x.NrFicha == nrFicha));
            if (fila == null)
                return Results.NotFound("Fila de espera não encontrada.");
            return Results.Ok(f(Estado.Vagas.Where(v => v.Regulada && Livre(v) && ProfissionalDa(v).IdAtividade == fila.IdAtividade).OrderBy(v => v.DhVaga)).ToList());
        }

        MsBuscarAgendamento Buscar(Pessoa p) => new MsBuscarAgendamento
        {
            ListaOpcaoNovoAgendamento = Estado.Vagas.Where(v => !v.Regulada && v.CdUbs == p.IdEstabSaudeVinculoFk && Livre(v)).Select(v => ProfissionalDa(v).IdAtividade).Distinct().ToList(),
            ListaAgendamento = Estado.Agendamentos.Where(a => a.IdPessoa == p.IdPessoaPk && a.Status != "CA").Select(Ms)
                .Concat(Estado.FilaEspera.Where(f => f.IdPessoa == p.IdPessoaPk && Aguardando(f)).Select(Ms)).ToList()
        };

        MsAgendamento Ms(Agendamento a)
        {
            var v = VagaDe(a.IdVaga);
            var (u, at) = (UnidadeDa(v), AtividadeDe(ProfissionalDa(v).IdAtividade));
            var futuro = v.DhVaga > DateTime.Now;
            // The app reschedules through the regulated slot search, so only regulated appointments offer it.
            var fila = Estado.FilaEspera.FirstOrDefault(f => f.Id == a.IdFilaEspera);
            return new MsAgendamento
            {
                StatusAgendaFacil = a.Status == "CF" ? "Confirmado" : "Agendado", EspecialidadeAgendaFacil = at.Ds, DataHoraAgendaFacil = v.DhVaga, ProcedimentoAgendaFacil = at.DsProcedimento,
                MensagemAgendaFacil = $"Compareça à {u.NmFants} em {v.DhVaga:dd/MM/yyyy} às {v.DhVaga:HH:mm}.",
                PermiteCancelar = futuro, PermiteCancelamento = futuro, PermiteCancelarNaoPrecisoMais = futuro, PermiteCancelarDataHoraNaoServe = futuro,
                PermiteConfirmar = futuro && a.Status == "AG", PermiteReagendar = futuro && v.Regulada, PermiteReagendamento = futuro && v.Regulada,
                VwAgendAutoAgendamento = new VwAgendAutoAgendamento
                {
                    TipoRegistro = "AGENDAMENTO", IdAgendamento = a.Id, IdFilaEspera = a.IdFilaEspera, IdPessoa = a.IdPessoa, NumeroFichaAtendimento = a.NrFicha, CodEspecialidade = at.Id,
                    Especialidade = at.Ds, DescricaoProcedimento = at.DsProcedimento, StatusAgendamento = a.Status, CdTipoAtendimento = v.Regulada ? "R" : "L",
                    IdEstabelecimentoSolicitante = fila?.IdEstabelecimentoSolicitante, DataVaga = v.DhVaga.Date, HoraVaga = v.DhVaga.ToString("HH:mm"),
                    IdEstabelecimentoExecutante = u.CdUbs, EstabelecimentoExecutante = u.NmFants, EnderecoExecutante = $"{u.Logradouro}, {u.Numero}", BairroExecutante = u.Bairro
                }
            };
        }

        MsAgendamento Ms(Fila f)
        {
            var at = AtividadeDe(f.IdAtividade);
            return new MsAgendamento
            {
                StatusAgendaFacil = "Aguardando vaga", EspecialidadeAgendaFacil = at.Ds, ProcedimentoAgendaFacil = at.DsProcedimento, PermiteAgendar = true, PermiteInativarNaoPrecisoMais = true,
                VwAgendAutoAgendamento = new VwAgendAutoAgendamento
                {
                    TipoRegistro = "FILA_ESPERA", IdFilaEspera = f.Id, IdPessoa = f.IdPessoa, NumeroFichaAtendimento = f.NrFicha, CodEspecialidade = at.Id, Especialidade = at.Ds,
                    DescricaoProcedimento = at.DsProcedimento, CdTipoAtendimento = "R", IdEstabelecimentoSolicitante = f.IdEstabelecimentoSolicitante,
                    EstabelecimentoSolicitante = Estado.Ubs.First(u => u.CdUbs == f.IdEstabelecimentoSolicitante).NmFants
                }
            };
        }

        /// <summary>Books a free slot: a local one for the user, or a regulated one for the user's waiting-list entry of its specialty.</summary>
        IResult Inserir(Pessoa p, MeInserirAgendamentoUsuarioAutenticadoAsync me, bool regulada)
        {
            var vaga = Estado.Vagas.FirstOrDefault(v => v.Id == me.IdVagaAgendamento && v.Regulada == regulada && Livre(v));
            if (vaga == null)
                return Results.Conflict("Vaga indisponível.");
            var fila = Estado.FilaEspera.FirstOrDefault(f => f.Id == me.IdFilaEspera && f.IdPessoa == p.IdPessoaPk && Aguardando(f));
            if (regulada && (fila == null || fila.IdAtividade != ProfissionalDa(vaga).IdAtividade))
                return Results.Conflict("Fila de espera inválida para esta vaga.");
            var id = Estado.Agendamentos.Select(a => a.Id).DefaultIfEmpty(9000).Max() + 1;
            var novo = new Agendamento { Id = id, IdPessoa = p.IdPessoaPk, IdVaga = vaga.Id, IdFilaEspera = regulada ? fila.Id : (long?)null, NrFicha = regulada ? fila.NrFicha : $"L{id:D6}", Status = "AG" };
            Estado.Agendamentos.Add(novo);
            return Results.Ok(Ms(novo));
        }

        /// <summary>The user's live appointment that matches, of the kind asked (local, regulated, or either when null).</summary>
        Agendamento Ativo(Pessoa p, Func<Agendamento, bool> f, bool? regulada) => Estado.Agendamentos.FirstOrDefault(a =>
            a.IdPessoa == p.IdPessoaPk && a.Status != "CA" && f(a) && (regulada == null || VagaDe(a.IdVaga).Regulada == regulada));

        /// <summary>Cancels an appointment; its slot is free again, and a regulated one's waiting-list entry waits again.</summary>
        IResult Cancelar(Pessoa p, MeCancelarAgendamentoUsuarioAutenticadoAsync me, bool regulada)
        {
            var a = Ativo(p, x => x.Id == me.IdAgendamento, regulada);
            if (a == null)
                return Results.NotFound("Agendamento não encontrado.");
            (a.Status, a.IdMotivoCancelamento, a.DcJustificativa) = ("CA", me.IdMotivoCancelamento, me.DcJustificativa);
            return Results.Ok();
        }

        IResult Confirmar(Pessoa p, long idAgendamento)
        {
            var a = Ativo(p, x => x.Id == idAgendamento && x.Status == "AG", null);
            if (a == null)
                return Results.NotFound("Agendamento não encontrado.");
            a.Status = "CF";
            return Results.Ok(Ms(a));
        }

        IResult InativarFila(Pessoa p, MeInativarFilaEsperaUsuarioAutenticadoAsync me)
        {
            var f = Estado.FilaEspera.FirstOrDefault(x => x.Id == me.IdFilaEspera && x.IdPessoa == p.IdPessoaPk && x.Ativo);
            if (f == null)
                return Results.NotFound("Fila de espera não encontrada.");
            (f.Ativo, f.IdMotivoInativacao, f.DsObservacao) = (false, me.IdMotivoInativacao, me.DsObservacao);
            return Results.Ok();
        }

        /// <summary>Moves an appointment to a free slot of the same kind and specialty; it must be confirmed again.</summary>
        IResult Remarcar(Agendamento a, long idVagaDestino)
        {
            if (a == null)
                return Results.NotFound("Agendamento não encontrado.");
            var origem = VagaDe(a.IdVaga);
            var destino = Estado.Vagas.FirstOrDefault(v => v.Id == idVagaDestino && v.Regulada == origem.Regulada && Livre(v)
                && ProfissionalDa(v).IdAtividade == ProfissionalDa(origem).IdAtividade);
            if (destino == null)
                return Results.Conflict("Vaga indisponível.");
            (a.IdVaga, a.Status) = (destino.Id, "AG");
            return Results.Ok(Ms(a));
        }

        static IResult Xml(string raiz, IEnumerable<XElement> itens, string semResultado = "ZERO_RESULTS")
        {
            var lista = itens.ToList();
            var doc = new XElement(raiz, new XElement("status", lista.Count > 0 ? "OK" : semResultado), lista);
            return Results.Content(doc.ToString(), "application/xml");
        }

        /// <summary>
        /// Each component's short name repeats its long name here, while Google gives a shorter
        /// form where one exists, such as a state's initials.
        /// </summary>
        static XElement Componente(string nome, string tipo) =>
            new XElement("address_component", new XElement("long_name", nome), new XElement("short_name", nome), new XElement("type", tipo));

        static XElement Resultado(Endereco e) => new XElement("result",
            new XElement("type", "street_address"),
            new XElement("formatted_address", e.Formatado),
            Componente(e.Numero, "street_number"), Componente(e.Rua, "route"), Componente(e.Bairro, "sublocality"),
            Componente(e.Cidade, "administrative_area_level_2"), Componente(e.Uf, "administrative_area_level_1"), Componente(e.Cep, "postal_code"),
            new XElement("geometry", new XElement("location",
                new XElement("lat", e.Lat.ToString(CultureInfo.InvariantCulture)), new XElement("lng", e.Lng.ToString(CultureInfo.InvariantCulture)))),
            new XElement("place_id", e.PlaceId));

        /// <summary>Reverse geocoding: the table's address nearest the point, within a kilometre.</summary>
        IResult Geocode(string latlng)
        {
            var partes = (latlng ?? "").Split(',').Select(x => double.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : double.NaN).ToArray();
            if (partes.Length != 2 || partes.Any(double.IsNaN))
                return Xml("GeocodeResponse", new XElement[0], "INVALID_REQUEST");
            // At most one result comes back here, while Google usually lists several for a point,
            // from the street address up to the city and the state. No route in this stub reads an
            // API key, which Google requires.
            return Xml("GeocodeResponse", Estado.Enderecos.Where(e => Km(partes[0], partes[1], e.Lat, e.Lng) <= 1)
                .OrderBy(e => Km(partes[0], partes[1], e.Lat, e.Lng)).Take(1).Select(Resultado));
        }
    }
}
