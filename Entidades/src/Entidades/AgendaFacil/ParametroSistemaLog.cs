/*
 * Keeps one audit entry for a system parameter in parametro_sistema_log. It copies the type, name
 * and value as optional fields with the parameter's own length limits, and adds the action code,
 * the acting user's id and the time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("parametro_sistema_log")]
    public class ParametroSistemaLog
    {
        [Column("cd_parametro_sistema_log")]
        [Key]
        public int CdParametroSistemaLog { get; set; }

        [Column("cd_parametro_sistema")]
        [Required]

        public int CdParametroSistema { get; set; }

        /// <summary>
        /// This field is nullable in the log although required on the parameter, so an entry may
        /// omit the type.
        /// </summary>
        [Column("cd_tipo_parametro_sistema")]
        public int? CdTipoParametroSistema { get; set; }

        [Column("nm_parametro_sistema")]
        [StringLength(120)]
        public string NmParametroSistema { get; set; }

        [Column("vl_parametro_sistema")]
        [StringLength(4000)]
        public string VlParametroSistema { get; set; }

        [Column("tp_acao")]
        [Required]
        [StringLength(1)]
        public string TpAcao { get; set; }

        [Column("id_usuario_acao")]
        [Required]
        [StringLength(128)]
        public string IdUsuarioAcao { get; set; }

        [Required]
        [Column("dt_hora_acao")]
        public DateTime DtHoraAcao { get; set; }
    }
}
