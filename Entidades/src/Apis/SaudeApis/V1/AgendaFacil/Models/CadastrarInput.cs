/*
 * Sign-up form model whose annotations bound each field: a required 5-character authorizer code,
 * an optional 11-character CPF, an optional 14- to 15-character CNS, a required birth date and
 * email, a required 11-character mobile number, and a required password of at most 6 characters.
 * Cadastrar copies these fields into the wire model.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Apis.SaudeApis.V1.AgendaFacil.Models
{
    public class CadastrarInput
    {
        [Required]
        [StringLength(5, MinimumLength = 5)]
        public string CodigoAutorizador { get; set; }

        [StringLength(11, MinimumLength = 11)]
        public string Cpf { get; set; }

        [StringLength(15, MinimumLength = 14)]
        public string Cns { get; set; }

        [Required]
        [DataType(DataType.Date)]
        public DateTime DataNascimento { get; set; }

        [EmailAddress]
        [Required]
        public string Email { get; set; }

        [StringLength(11, MinimumLength = 11)]
        [Required]
        public string Celular { get; set; }

        [Required]
        [StringLength(6)]
        public string Senha { get; set; }
    }
}
