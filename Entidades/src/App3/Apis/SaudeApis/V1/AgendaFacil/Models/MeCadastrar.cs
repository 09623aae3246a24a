using System;

namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Registration sent to CadastrarAsync: the ADF code received after pre-registering, the citizen's
    /// documents and birth date, contacts and the chosen password.
    /// </summary>
    public class MeCadastrar
    {
        public string CdAutorizador { get; set; }

        public string NrCpf { get; set; }

        public string NrCns { get; set; }

        public DateTime DtNascimento { get; set; }

        public string NmEmail { get; set; }

        public string NrCelular { get; set; }

        public string VlSenha { get; set; }
    }
}
