namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Sends the ADF code of the CPF's pre-registration again, to its e-mail.
    /// </summary>
    public class MeReenviarAdfEmail
    {
        public string NrCpf { get; set; }
    }
}
