/*
 * Password-change form model checked by data annotations: the current and new passwords are
 * required, the new one must be 6 to 100 characters, and the confirmation must equal NovaSenha.
 * AlterarSenha sends only the first two fields.
 */
using System.ComponentModel.DataAnnotations;

namespace Apis.SaudeApis.V1.AgendaFacil.Models
{
    public class AlterarSenhaInput
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Senha Atual")]
        public string SenhaAtual { get; set; }

        [Required]
        [StringLength(100, ErrorMessage = "O {0} deve ter pelo menos {2} caracteres.", MinimumLength = 6)]
        [Display(Name = "Nova Senha")]
        [DataType(DataType.Password)]
        public string NovaSenha { get; set; }

        [Display(Name = "Confirmar Nova Senha")]
        [DataType(DataType.Password)]
        [Compare("NovaSenha", ErrorMessage = "A nova senha e a senha de confirmação não coincidem.")]
        public string ConfirmarNovaSenha { get; set; }
    }
}
