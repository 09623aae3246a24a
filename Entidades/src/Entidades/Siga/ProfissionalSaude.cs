/*
 * Maps one row of TB_PROFISSIONAL_SAUDE onto a plain data object through data-annotation
 * attributes, so an ORM or validator can read and write its columns by these property names.
 * Properties only hold values: nothing here computes, checks or links them. Nullable types mark
 * columns that may come back empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    [Table("TB_PROFISSIONAL_SAUDE")]
    public class ProfissionalSaude
    {
        /// <summary>
        /// IdPessoaPk is the only property marked [Key], so row identity rests on it alone.
        /// IdPessoaFk is a separate nullable column, and no attribute here ties it to the key.
        /// </summary>
        [Key]
        [Column(("ID_PESSOA_PK"))]
        public Int32 IdPessoaPk { get; set; }

        [StringLength(16)]
        [Column(("CD_PESSOA_SUS"))]
        public String CdPessoaSus { get; set; }

        [Column(("DT_INICIO_ATIVIDADE"))]
        public DateTime? DtInicioAtividade { get; set; }

        /// <summary>
        /// [StringLength(1)] limits this to a single character; the allowed codes are not defined
        /// in this class.
        /// </summary>
        [Column(("IN_SITUACAO_REGISTRO"))]
        [StringLength(1)]
        public String InSituacaoRegistro { get; set; }

        [Column(("ID_USUARIO_INCLUSAO"))]
        public Int32? IdUsuarioInclusao { get; set; }

        [Column(("DH_INCLUSAO"))]
        public DateTime? DhInclusao { get; set; }

        [Column(("ID_USUARIO_ULT_ALT"))]
        public Int32? IdUsuarioUltAlt { get; set; }

        [Column(("DH_ULT_ALT"))]
        public DateTime? DhUltAlt { get; set; }

        [Column(("ID_PESSOA_FK"))]
        public Int32? IdPessoaFk { get; set; }

        [Column(("ID_FORMACAO_FK"))]
        public Int32? IdFormacaoFk { get; set; }

        [Column(("ID_CARGO_CONCURSADO_FK"))]
        public Int32? IdCargoConcursadoFk { get; set; }

        [Column(("ID_TIPO_VINCULO_SMS_FK"))]
        public Int32? IdTipoVinculoSmsFk { get; set; }

        [Column(("ID_OCUPACAO_ATUAL_FK"))]
        public Int32? IdOcupacaoAtualFk { get; set; }

        /// <summary>
        /// Up to three formation references sit in separate nullable columns rather than a
        /// collection, so a search across all of them must check IdFormacaoFk, IdFormacao2Fk and
        /// IdFormacao3Fk.
        /// </summary>
        [Column(("ID_FORMACAO2_FK"))]
        public Int32? IdFormacao2Fk { get; set; }

        [Column(("ID_FORMACAO3_FK"))]
        public Int32? IdFormacao3Fk { get; set; }

        [Column(("CD_REGISTRO_FUNCIONAL"))]
        [StringLength(13)]
        public String CdRegistroFuncional { get; set; }

        [Column(("ID_HORARIO_TRABALHO_FK"))]
        public Int32? IdHorarioTrabalhoFk { get; set; }

        /// <summary>
        /// Every phonetic code column below is capped at 10 characters. They are stored as given,
        /// and nothing in this class derives them from NmPessoa.
        /// </summary>
        [StringLength(10)]
        [Column(("CD_NOME_FONETICO"))]
        public String CdNomeFonetico { get; set; }

        [StringLength(10)]
        [Column(("CD_NOME_COMPLETO_FONETICO"))]
        public String CdNomeCompletoFonetico { get; set; }

        [StringLength(10)]
        [Column(("CD_NOME_ULTSOBREN_FONETICO"))]
        public String CdNomeUltsobrenFonetico { get; set; }

        [Column(("CD_ULTSOBREN_FONETICO"))]
        [StringLength(10)]
        public String CdUltsobrenFonetico { get; set; }

        [Column(("CD_SEGUNDO_NOME_FONETICO"))]
        [StringLength(10)]
        public String CdSegundoNomeFonetico { get; set; }

        [StringLength(10)]
        [Column(("CD_PENULTNOME_FONETICO"))]
        public String CdPenultnomeFonetico { get; set; }

        [Column(("NM_PESSOA"))]
        [StringLength(70)]
        public String NmPessoa { get; set; }

        [StringLength(15)]
        [Column(("CD_CNS"))]
        public String CdCns { get; set; }

        [StringLength(11)]
        [Column(("CD_CPF"))]
        public String CdCpf { get; set; }


    }
}
