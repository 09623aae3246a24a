namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Password change: the current password and the new one.
    /// </summary>
    public class MeAlterarSenha
    {
        public string VlSenhaAtual { get; set; }

        public string VlSenhaNova { get; set; }
    }
}
