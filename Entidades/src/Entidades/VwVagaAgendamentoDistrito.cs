namespace Entidades
{
    /// <summary>
    /// One row of the district slot count: a district and how many open slots it has.
    /// </summary>
    public class VwVagaAgendamentoDistrito
    {
        public decimal IdDistrito { get; set; }

        public string NmDistrito { get; set; }

        public int QtdVaga { get; set; }
    }
}
