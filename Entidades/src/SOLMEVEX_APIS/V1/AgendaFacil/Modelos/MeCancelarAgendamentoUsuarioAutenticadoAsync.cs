/*
 * Request to cancel an appointment, giving its id, a reason id and a free-text justification.
 */
namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MeCancelarAgendamentoUsuarioAutenticadoAsync
    {
        public long IdAgendamento { get; set; }
        
        public int IdMotivoCancelamento { get; set; }
        
        public string DcJustificativa { get; set; }
    }
}
