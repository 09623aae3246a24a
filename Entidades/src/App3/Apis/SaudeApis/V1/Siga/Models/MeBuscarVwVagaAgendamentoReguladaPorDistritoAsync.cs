namespace App3.Apis.SaudeApis.V1.Siga.Models
{
    /// <summary>
    /// The regulated slot search of SH0768_APIS narrowed to one district.
    /// </summary>
    public class MeBuscarVwVagaAgendamentoReguladaPorDistritoAsync
    {
        public int IdDistrito { get; set; }

        public long? IdFilaEspera { get; set; }

        public string NrFichaAtendimento { get; set; }

        public int? IdEstabelecimentoSaudePk { get; set; }
    }
}
