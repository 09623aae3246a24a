namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Postal code (digits only) of the address whose reference UBS is wanted.
    /// </summary>
    public class MeBuscarUbsReferencia
    {
        public string NrCep { get; set; }
    }
}
