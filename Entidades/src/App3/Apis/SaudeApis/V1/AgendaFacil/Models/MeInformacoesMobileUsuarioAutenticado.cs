namespace App3.Apis.SaudeApis.V1.AgendaFacil.Models
{
    /// <summary>
    /// Body of the mobile profile request; the user is the token's.
    /// </summary>
    public class MeInformacoesMobileUsuarioAutenticado
    {
    }
}
