/*
 * Request for a regulated slot search, with three optional filter values.
 */
namespace SH0768_APIS.V1.Siga.Modelos
{
    public class MeBuscarVwVagaAgendamentoReguladaUsuarioAutenticadoAsync
    {
        public long? IdFilaEspera { get; set; }

        public string NrFichaAtendimento { get; set; }

        public int? IdEstabelecimentoSaudePk { get; set; }
    }
}
