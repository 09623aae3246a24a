/*
 * Records one audit entry for a patient in paciente_log. It copies the patient fields as nullable
 * values so partial copies fit, and adds the action code, the acting user's id and the time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("paciente_log")]
    public class PacienteLog
    {
        [Column("cd_paciente_log")]
        [Key]
        public int CdPacienteLog { get; set; }

        [Column("cd_paciente")]
        [Required]
        public int CdPaciente { get; set; }

        [Column("id_usuario")]
        [StringLength(128)]
        public string IdUsuario { get; set; }

        /// <summary>
        /// This copy accepts at most 5 characters, while the patient entity puts no length limit on
        /// CdAutorizador.
        /// </summary>
        [Column("cd_autorizador")]
        [StringLength(5)]
        public string CdAutorizador { get; set; }

        [Column("cd_pessoa")]
        public int? CdPessoa { get; set; }

        [Column("cd_ubs_referencia")]
        public int? CdUbsReferencia { get; set; }

        [Column("cd_equipe_esf")]
        public int? CdEquipeEsf { get; set; }

        [Column("tp_acao")]
        [Required]
        [StringLength(1)]
        public string TpAcao { get; set; }

        [Column("id_usuario_acao")]
        [StringLength(128)]
        [Required]
        public string IdUsuarioAcao { get; set; }
        
        [Required]
        [Column("dt_hora_acao")]
        public DateTime DtHoraAcao { get; set; }

        /// <summary>
        /// NotMapped, so the mapping never loads this field from IdUsuarioAcao; it stays null
        /// unless code sets it.
        /// </summary>
        [NotMapped]
        public AspNetUsers UsuarioAcao { get; set; }
    }
}
