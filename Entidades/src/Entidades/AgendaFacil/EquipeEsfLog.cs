/*
 * Holds one audit entry for a team in equipe_esf_log: a copy of the team's name and UBS, a
 * one-character action code, the acting user's id and the action time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("equipe_esf_log")]
    public class EquipeEsfLog
    {

        [Column("cd_equipe_esf_log")]
        [Key]
        public int CdEquipeEsfLog { get; set; }

        [Column("cd_equipe_esf")]
        [Required]
        public int CdEquipeEsf { get; set; }

        [Column("nm_equipe_esf")]
        [StringLength(256)]
        public string NmEquipeEsf { get; set; }

        /// <summary>
        /// This field is nullable here although required on the team, so an entry can be written
        /// without a UBS.
        /// </summary>
        [Column("cd_ubs")]
        public int? CdUbs { get; set; }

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
