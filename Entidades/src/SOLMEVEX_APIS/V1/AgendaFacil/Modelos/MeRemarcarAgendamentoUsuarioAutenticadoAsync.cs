/*
 * Request to move an existing appointment onto a different slot.
 */
namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MeRemarcarAgendamentoUsuarioAutenticadoAsync
    {
        public long IdAgendamentoOrigem { get; set; }

        public long IdVagaDestino { get; set; }
    }
}
