namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    /// <summary>
    /// Moves the appointment of an attendance ticket to another slot.
    /// </summary>
    public class MeRemarcarAgendamentoNrFichaAtendimentoUsuarioAutenticadoAsync
    {
        public string NrFichaAtendimento { get; set; }

        public long IdVagaDestino { get; set; }
    }
}
