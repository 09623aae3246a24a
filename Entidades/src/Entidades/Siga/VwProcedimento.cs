/*
 * Maps VW_PROCEDIMENTO rows to a procedure record made of code parts, descriptions,
 * single-character indicator columns, grouping references, a value and audit fields. Every
 * non-string property is nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    [Table("VW_PROCEDIMENTO")]
    public class VwProcedimento
    {
        /// <summary>
        /// Despite the Pk suffix, this is a nullable decimal, so a row may materialize with no
        /// value here.
        /// </summary>
        [Column("ID_PROCEDIMENTO_PK")]
        public Decimal? IdProcedimentoPk { get; set; }

        [Column("CD_PROCEDIMENTO_SUS")]
        [StringLength(9)]
        public String CdProcedimentoSus { get; set; }

        [Column("CD_TIPO_PROCEDIMENTO")]
        [StringLength(2)]
        public String CdTipoProcedimento { get; set; }

        [Column("CD_CATEGORIA_PROCEDIMENTO")]
        [StringLength(2)]
        public String CdCategoriaProcedimento { get; set; }

        [Column("CD_DIGITO_VERIFICADOR")]
        [StringLength(1)]
        public String CdDigitoVerificador { get; set; }

        [Column("DS_PROCEDIMENTO")]
        [StringLength(250)]
        public String DsProcedimento { get; set; }

        [Column("DS_REDUZIDA")]
        [StringLength(250)]
        public String DsReduzida { get; set; }

        /// <summary>
        /// The four In* indicator columns are single-character strings; their valid values are not
        /// defined in this class.
        /// </summary>
        [Column("IN_APAC")]
        [StringLength(1)]
        public String InApac { get; set; }

        [Column("IN_APAC_MUNICIPAL")]
        [StringLength(1)]
        public String InApacMunicipal { get; set; }

        [Column("IN_PAB")]
        [StringLength(1)]
        public String InPab { get; set; }

        [Column("IN_FAEC")]
        [StringLength(1)]
        public String InFaec { get; set; }

        /// <summary>
        /// The group reference is Int32?, while the subgroup and the next two references are
        /// Decimal?, so code that joins them to other keys must match each type separately.
        /// </summary>
        [Column("ID_PROCEDIMENTO_GRUPO_FK")]
        public Int32? IdProcedimentoGrupoFk { get; set; }

        [Column("ID_PROCEDIMENTO_SUBGRUPO_FK")]
        public Decimal? IdProcedimentoSubgrupoFk { get; set; }

        [Column("ID_PROCEDIMENTO_COMPLEX_FK")]
        public Decimal? IdProcedimentoComplexFk { get; set; }

        [Column("ID_PROCEDIMENTO_FINANC_FK")]
        public Decimal? IdProcedimentoFinancFk { get; set; }

        /// <summary>
        /// Decimal keeps exact base-10 amounts. Because the property is nullable, a missing value
        /// stays null instead of becoming zero.
        /// </summary>
        [Column("VL_PROCEDIMENTO")]
        public Decimal? VlProcedimento { get; set; }

        [Column("IN_SITUACAO_REGISTRO")]
        [StringLength(1)]
        public String InSituacaoRegistro { get; set; }

        /// <summary>
        /// These audit columns, like InSituacaoRegistro, share names, types and nullability with
        /// those in ProfissionalSaude.
        /// </summary>
        [Column("ID_USUARIO_INCLUSAO")]
        public Int32? IdUsuarioInclusao { get; set; }

        [Column("DH_INCLUSAO")]
        public DateTime? DhInclusao { get; set; }

        [Column("ID_USUARIO_ULT_ALT")]
        public Int32? IdUsuarioUltAlt { get; set; }

        [Column("DH_ULT_ALT")]
        public DateTime? DhUltAlt { get; set; }
    }
}
