namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Postal code (digits only) whose address is wanted.
    /// </summary>
    public class MeObterEnderecoPorCep
    {
        public string NrCep { get; set; }
    }
}
