/*
 * Plain data holder pairing a user id and role name with a boolean Ativo flag.
 */
namespace Apis.SaudeApis.V1.AgendaFacil.Models
{
    public class AlterarRoleInput
    {
        public string IdUsuario { get; set; }

        public string Role { get; set; }

        public bool Ativo { get; set; }
    }
}
