/*
 * Request body carrying one integer option for a local slot search.
 */
namespace SH0768_APIS.V1.Siga.Modelos
{
    public class MeBuscarVwVagaAgendamentoLocalUsuarioAutenticadoAsync
    {        
        public int Opcao { get; set; }
    }
}
