/*
 * Maps a row of TB_SCAI_USUARIO to properties through data annotations. The row holds credentials,
 * lock state, login-attempt count and timestamps, and [Required] marks the columns that validation
 * rejects when empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    [Table("TB_SCAI_USUARIO")]
    public class ScaiUsuario
    {
        [Key]
        [Column("ID_USUARIO")]
        public long IdUsuario { get; set; }

        [Required]
        [Column("ID_VIEW_USUARIO_FK")]
        public long IdViewUsuarioFk { get; set; }

        [Required]
        [StringLength(50)]
        [Column("LOGIN")]
        public string Login { get; set; }

        [Required]
        [Column("SENHA")]
        [StringLength(50)]
        public string Senha { get; set; }

        [Column("MUDAR_SENHA")]
        public short? MudarSenha { get; set; }

        [Column("EXPIRACAO_SENHA")]
        public DateTime? ExpiracaoSenha { get; set; }

        /// <summary>
        /// Bloqueado is a required short and MudarSenha a nullable short, so both flags are numeric
        /// here; what each value means is not set in this class.
        /// </summary>
        [Required]
        [Column("BLOQUEADO")]
        public short Bloqueado { get; set; }

        [Column("TENTATIVAS_LOGIN")]
        [Required]
        public int TentativasLogin { get; set; }

        [Column("EXT_VALIDATOR")]
        [StringLength(200)]
        public string ExtValidator { get; set; }

        /// <summary>
        /// [Required] never fails on these non-nullable DateTime properties, because an unset one
        /// still holds DateTime.MinValue rather than null.
        /// </summary>
        [Required]
        [Column("DH_INCLUSAO")]
        public DateTime DhInclusao { get; set; }

        [Required]
        [Column("DH_ULT_ALT")]
        public DateTime DhUltAlt { get; set; }

        [StringLength(1)]
        [Column("FLG_ULT_TERMO")]
        public string FlgUltTermo { get; set; }

        [Column("ID_TERMO_RESP_FK")]
        public int? IdTermoRespFk { get; set; }
    }
}
