/*
 * Request to deactivate a waiting-list entry, with a reason id held as text and an observation.
 */
namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MeInativarFilaEsperaUsuarioAutenticadoAsync
    {
        public long IdFilaEspera { get; set; }

        public string IdMotivoInativacao { get; set; }

        public string DsObservacao { get; set; }
    }
}
