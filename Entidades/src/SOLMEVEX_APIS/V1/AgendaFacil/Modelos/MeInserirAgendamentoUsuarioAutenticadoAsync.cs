/*
 * Request to book a slot: the slot id is required, while the appointment and waiting-list ids may
 * be null.
 */
namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MeInserirAgendamentoUsuarioAutenticadoAsync
    {   
        public long? IdAgendamento { get; set; }

        public long? IdFilaEspera { get; set; }

        public long IdVagaAgendamento { get; set; }
    }
}
