/*
 * Request that confirms one appointment, identified only by its id.
 */
namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MeConfirmarAgendamentoUsuarioAutenticadoAsync
    {
        public long IdAgendamento { get; set; }
    }

}
