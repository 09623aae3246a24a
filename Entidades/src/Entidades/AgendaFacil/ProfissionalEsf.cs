/*
 * Assigns a professional to a team for one specialty and one SUS procedure over a validity period,
 * storing only keys and dates. The team, professional view, specialty and procedure objects are
 * NotMapped, so they stay empty unless other code loads them by those keys.
 */
using Entidades.Siga;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.AgendaFacil
{
    [Table("profissional_esf")]
    public class ProfissionalEsf
    {
        [Column("cd_profissional_esf")]
        [Key]
        public int CdProfissionalEsf { get; set; }

        [Required]
        [Column("cd_equipe_esf")]
        public int CdEquipeEsf { get; set; }

        [NotMapped]
        public EquipeEsf EquipeEsf { get; set; }

        [Required]
        [Column("cd_profissional")]
        public int CdProfissional { get; set; }

        [NotMapped]
        [DisplayName("Profissional")]
        public VwProfissionalSaudeEsf VwProfissionalSaudeEsf { get; set; }

        [Required]
        [Column("cd_especialidade")]
        public int CdEspecialidade { get; set; }

        [NotMapped]
        [DisplayName("Especialidade")]
        public AtividadeProfissional AtividadeProfissional { get; set; }

        /// <summary>
        /// Stored as a string of at most 9 characters, so it can be matched as text against
        /// procedure codes.
        /// </summary>
        [Required]
        [StringLength(9)]
        [Column("cd_procedimento_sus")]
        public string CdProcedimentoSus { get; set; }

        [NotMapped]
        [DisplayName("Procedimento")]
        public VwProcedimento VwProcedimento { get; set; }

        /// <summary>
        /// With DataType Date and DisplayFormat yyyy-MM-dd applied in edit mode, editors receive
        /// the date-only form that an HTML date input reads and writes.
        /// </summary>
        [Required]
        [Column("dt_inicio_vigencia")]
        [DataType(DataType.Date)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        [DisplayName("Data Início Vigência")]
        public DateTime DtInicioVigencia { get; set; }

        /// <summary>
        /// This field is required and non-nullable, so every assignment has an end date. Nothing in
        /// this class checks that it falls after DtInicioVigencia.
        /// </summary>
        [Required]
        [DataType(DataType.Date)]
        [DisplayName("Data Fim Vigência")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        [Column("dt_fim_vigencia")]
        public DateTime DtFimVigencia { get; set; }
    }
}
