using System;

namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Pre-registration: the citizen found by CPF (or CNS) and birth date gets an ADF code sent to
    /// the mobile phone and e-mail given here.
    /// </summary>
    public class MePreCadastrarAdf
    {
        public string NrCpf { get; set; }

        public string NrCns { get; set; }

        public DateTime DtNascimento { get; set; }

        public string NmEmail { get; set; }

        public string NrCelular { get; set; }
    }
}
