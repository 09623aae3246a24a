/*
 * Holds one row of health-professional occupation and link data with validity dates. No [Table]
 * attribute is given, so the table or view name is not set in this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    public class VwProfissionalSaudeEsf
    {
        /// <summary>
        /// [Required] on these nullable properties makes validation reject null even though the
        /// type allows it. The same applies to DhFimVigencia, so a row without an end date fails
        /// validation.
        /// </summary>
        [Column("ID_PESSOA_PK")]
        [Required]
        public Int32? IdPessoaPk { get; set; }

        [Column("NM_PESSOA")]
        [StringLength(70)]
        public String NmPessoa { get; set; }

        [Column("ID_OCUPACAO_PROFIS_SAUDE_PK")]
        [Required]
        public Int32? IdOcupacaoProfisSaudePk { get; set; }

        [Column("ID_CBO_PK")]
        [Required]
        public Int32? IdCboPk { get; set; }

        [Column("CD_CBO_SUS")]
        [StringLength(6)]
        public String CdCboSus { get; set; }

        [Column("ID_VINCULO_PROFIS_SAUDE_PK")]
        [Required]
        public Int32? IdVinculoProfisSaudePk { get; set; }

        [Column("DH_INICIO_VIGENCIA")]
        [Required]
        public DateTime? DhInicioVigencia { get; set; }

        [Column("DH_FIM_VIGENCIA")]
        [Required]
        public DateTime? DhFimVigencia { get; set; }
    }
}
