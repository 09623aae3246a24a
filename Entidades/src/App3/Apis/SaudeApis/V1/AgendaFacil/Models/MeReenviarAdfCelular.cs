namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Sends the ADF code of the CPF's pre-registration again, to its mobile phone.
    /// </summary>
    public class MeReenviarAdfCelular
    {
        public string NrCpf { get; set; }
    }
}
