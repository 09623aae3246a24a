/*
 * Maps one row of table TB_PESSOA to a property-only class with no methods or shared state. Each
 * property names its database column through a Column attribute, and nullable types mark columns
 * that may hold NULL. Rules come from DataAnnotations attributes that a validator or ORM reads:
 * Required and StringLength. DisplayName gives labels to a few fields. Columns ending in _FK hold
 * raw key numbers and have no navigation properties, so related rows are not loaded through this
 * class.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    /// <summary>
    /// Table binds the class to TB_PESSOA. Every property sets its column name explicitly, because
    /// the C# names differ from the database names.
    /// </summary>
    [Table("TB_PESSOA")]
    public class Pessoa
    {
        /// <summary>
        /// Key marks the primary key directly, so the ORM does not rely on the Id naming
        /// convention, which this property name would not match anyway.
        /// </summary>
        [Key]
        [Column("ID_PESSOA_PK")]
        public int IdPessoaPk { get; set; }
        /// <summary>
        /// Nullable ints let these reference columns be NULL. Nothing here checks that a non-null
        /// value exists in the referenced table.
        /// </summary>
        [Column("ID_RACA_FK")]
        public int? IdRacaFk { get; set; }
        /// <summary>
        /// Required cannot reject a non-nullable int, so an unset value of 0 still passes
        /// validation. Callers must assign a real value themselves.
        /// </summary>
        [Column("ID_SEXO_FK")]
        [Required]
        public int IdSexoFk { get; set; }
        [Column("ID_SITUACAO_FAMILIAR_FK")]
        public int? IdSituacaoFamiliarFk { get; set; }
        [Column("ID_ESTADO_CIVIL_FK")]
        public int? IdEstadoCivilFk { get; set; }
        [Column("ID_ESCOLARIDADE_FK")]
        public int? IdEscolaridadeFk { get; set; }
        [Column("ID_MUNICIPIO_NASCIMENTO_FK")]
        public int? IdMunicipioNascimentoFk { get; set; }
        /// <summary>
        /// The audit user ids are nullable, unlike the Required timestamps DhInclusao and DhUltAlt
        /// further down.
        /// </summary>
        [Column("ID_USUARIO_INCLUSAO")]
        public int? IdUsuarioInclusao { get; set; }
        [Column("ID_USUARIO_ULT_ALT")]
        public int? IdUsuarioUltAlt { get; set; }
        [Column("ID_MUNICIPIO_FK")]
        public int? IdMunicipioFk { get; set; }
        [Column("ID_TIPO_LOGRADOURO_FK")]
        public int? IdTipoLogradouroFk { get; set; }
        [Column("ID_CBO_FK")]
        public int? IdCboFk { get; set; }
        [Column("ID_CONTA_BANCARIA_FK")]
        public int? IdContaBancariaFk { get; set; }
        [Column("ID_NACIONALIDADE_FK")]
        public int? IdNacionalidadeFk { get; set; }

        
        /// <summary>
        /// Required rejects null, empty and whitespace-only strings. StringLength(15) only caps the
        /// character count, so a 16-character value fails while a 3-character one passes. No digit
        /// or checksum rule is applied.
        /// </summary>
        [DisplayName("CNS")]
        [Column("CD_CNS")]
        [StringLength(15)]
        [Required]
        public string CdCns { get; set; }
        
        [DisplayName("Tel. Residencial")]
        [Column("CD_TELEFONE")]
        [StringLength(20)]
        public string CdTelefone { get; set; }
        /// <summary>
        /// Only 8 characters fit. A 9-character value, such as one that includes a separator, fails
        /// validation.
        /// </summary>
        [Column("CD_CEP")]
        [StringLength(8)]
        public string CdCep { get; set; }
        [Column("CD_DDD_TEL_CONTATO")]
        [StringLength(50)]
        public string CdDddTelContato { get; set; }
        [Column("CD_TEL_CONTATO")]
        [StringLength(50)]
        public string CdTelContato { get; set; }
        [Column("CD_PORTARIA_NACIONALIZACAO")]
        [StringLength(16)]
        public string CdPortariaNacionalizacao { get; set; }
        /// <summary>
        /// The phonetic codes are Required but nothing in this class computes them. Whatever builds
        /// a Pessoa must fill every Required phonetic field before validation or saving, or
        /// validation rejects the entity.
        /// </summary>
        [Column("CD_NOME_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdNomeFonetico { get; set; }
        [Column("CD_NOME_COMPLETO_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdNomeCompletoFonetico { get; set; }
        [Column("CD_NUMERO_SERIE_CARTAO")]
        [StringLength(50)]
        public string CdNumeroSerieCartao { get; set; }
        [Column("CD_PISPASEP")]
        [StringLength(11)]
        public string CdPispasep { get; set; }
        /// <summary>
        /// StringLength(11) limits length only. It does not check that the value is numeric or well
        /// formed.
        /// </summary>
        [Column("CD_CPF")]
        [StringLength(11)]
        [DisplayName("CPF")]
        public string CdCpf { get; set; }
        [Column("CD_DDD_TEL")]
        [StringLength(50)]
        public string CdDddTel { get; set; }
        [Column("CD_NOME_ULTSOBREN_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdNomeUltsobrenFonetico { get; set; }
        [Column("CD_NOME_MAE_FONETICO")]
        [StringLength(10)]
        public string CdNomeMaeFonetico { get; set; }
        /// <summary>
        /// Two characters at most. The allowed status values are not enforced here.
        /// </summary>
        [Column("CD_STATUS_PESSOA")]
        [StringLength(2)]
        public string CdStatusPessoa { get; set; }
        [Column("CD_ULTSOBREN_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdUltsobrenFonetico { get; set; }
        [Column("CD_NOME_ULTSOBREN_MAE_FONETICO")]
        [StringLength(10)]
        public string CdNomeUltsobrenMaeFonetico { get; set; }
        [Column("CD_NOME_COMPLETO_MAE_FONETICO")]
        [StringLength(10)]
        public string CdNomeCompletoMaeFonetico { get; set; }
        [Column("CD_ULTSOBREN_MAE_FONETICO")]
        [StringLength(10)]
        public string CdUltsobrenMaeFonetico { get; set; }
        [Column("NR_NUMERO")]
        [StringLength(8)]
        public string NrNumero { get; set; }
        [Column("DS_CONTATO")]
        [StringLength(50)]
        public string DsContato { get; set; }
        [Column("DS_REFERENCIA")]
        [StringLength(100)]
        public string DsReferencia { get; set; }
        /// <summary>
        /// NmPessoa and NmPessoaCons are independent columns. Setting one never updates the other.
        /// </summary>
        [Column("NM_PESSOA")]
        [StringLength(70)]
        [DisplayName("Nome")]
        [Required]
        public string NmPessoa { get; set; }
        [Column("NM_PESSOA_CONS")]
        [StringLength(70)]
        public string NmPessoaCons { get; set; }

        [DisplayName("Nome da Mãe")]
        [Column("NM_MAE")]
        [StringLength(70)]
        public string NmMae { get; set; }

        [DisplayName("Email")]
        [Column("NM_EMAIL")]
        [StringLength(100)]
        public string NmEmail { get; set; }
        [Column("NM_LOGRADOURO")]
        [StringLength(100)]
        public string NmLogradouro { get; set; }
        [Column("NM_COMPLEMENTO")]
        [StringLength(30)]
        public string NmComplemento { get; set; }
        [Column("NM_BAIRRO")]
        [StringLength(72)]
        public string NmBairro { get; set; }
        [Column("NM_PAI")]
        [StringLength(70)]
        [DisplayName("Nome do Pai")]
        public string NmPai { get; set; }
        [Column("NM_MAE_CONS")]
        [StringLength(70)]
        public string NmMaeCons { get; set; }
        /// <summary>
        /// The StringLength(1) indicator columns only limit length. Any single character passes,
        /// and null passes unless Required is also present.
        /// </summary>
        [Column("IN_IDENT_ESTRANG")]
        [StringLength(1)]
        public string InIdentEstrang { get; set; }
        [Column("IN_VINCULO_SUS")]
        [StringLength(1)]
        public string InVinculoSus { get; set; }
        [Column("IN_FREQUENTA_ESCOLA")]
        [StringLength(1)]
        public string InFrequentaEscola { get; set; }
        /// <summary>
        /// Unlike the nearby indicators, this one is Required, so null or blank values fail
        /// validation.
        /// </summary>
        [Column("IN_SITUACAO_REGISTRO")]
        [StringLength(1)]
        [Required]
        public string InSituacaoRegistro { get; set; }
        /// <summary>
        /// Nullable dates accept null and carry no range check. A future birth date would pass
        /// these attributes.
        /// </summary>
        [Column("DT_NASCIMENTO")]
        [DisplayName("Data de Nascimento")]
        public DateTime? DtNascimento { get; set; }
        [Column("DT_NATURALIZACAO")]
        public DateTime? DtNaturalizacao { get; set; }
        [Column("DT_ENTRADA_PAIS")]
        public DateTime? DtEntradaPais { get; set; }
        /// <summary>
        /// Required cannot fail on a non-nullable DateTime. An unset value is DateTime.MinValue and
        /// still passes, so callers must set both timestamps explicitly.
        /// </summary>
        [Column("DH_INCLUSAO")]
        [Required]
        public DateTime DhInclusao { get; set; }
        [Column("DH_ULT_ALT")]
        [Required]
        public DateTime DhUltAlt { get; set; }
        [Column("ID_CONV_FK")]
        public int? IdConvFk { get; set; }
        [Column("ID_DISTRITO_FK")]
        public int? IdDistritoFk { get; set; }
        /// <summary>
        /// Limited to 3 characters, and the allowed codes are not listed here.
        /// </summary>
        [Column("ST_DOENCA_CONDICAO_REFERIDA")]
        [StringLength(3)]
        public string StDoencaCondicaoReferida { get; set; }
        [Column("IN_SITUACAO_DOCUMENTO")]
        [StringLength(1)]
        public string InSituacaoDocumento { get; set; }
        /// <summary>
        /// These two phonetic codes are also Required, which adds to the set of fields that must be
        /// filled before an insert.
        /// </summary>
        [Column("CD_SEGUNDO_NOME_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdSegundoNomeFonetico { get; set; }
        [Column("CD_PENULTNOME_FONETICO")]
        [StringLength(10)]
        [Required]
        public string CdPenultnomeFonetico { get; set; }
        /// <summary>
        /// The mother's phonetic codes are optional, unlike the person's own codes.
        /// </summary>
        [Column("CD_SEGUNDO_NOME_MAE_FONETICO")]
        [StringLength(10)]
        public string CdSegundoNomeMaeFonetico { get; set; }
        [Column("CD_PENULTNOME_MAE_FONETICO")]
        [StringLength(10)]
        public string CdPenultnomeMaeFonetico { get; set; }
        [Column("IN_SITUACAO_ENDERECO")]
        [StringLength(1)]
        public string InSituacaoEndereco { get; set; }
        [Column("ID_ESTAB_SAUDE_CADASTRO_FK")]
        public int? IdEstabSaudeCadastroFk { get; set; }
        [Column("ID_ESTAB_SAUDE_VINCULO_FK")]
        public int? IdEstabSaudeVinculoFk { get; set; }
        [Column("ID_PESSOA_MASTER_FK")]
        public int? IdPessoaMasterFk { get; set; }
        [Column("ST_CRIADO_MPI")]
        [StringLength(1)]
        public string StCriadoMpi { get; set; }
        [Column("ST_ANALISADO_MPI")]
        [StringLength(1)]
        public string StAnalisadoMpi { get; set; }
        [Column("CD_DDD_CEL")]
        [StringLength(5)]
        public string CdDddCel { get; set; }
        [Column("CD_CELULAR")]
        [StringLength(15)]
        [DisplayName("Celular")]
        public string CdCelular { get; set; }
        [Column("CD_DDD_TEL_COM")]
        [StringLength(5)]
        public string CdDddTelCom { get; set; }
        [Column("CD_TEL_COMERCIAL")]
        [StringLength(15)]
        [DisplayName("Tel. Comercial")]
        public string CdTelComercial { get; set; }
        /// <summary>
        /// InWebservice is a Required one-character column, so even records created without the
        /// webservice path need a value here.
        /// </summary>
        [Column("IN_WEBSERVICE")]
        [StringLength(1)]
        [Required]
        public string InWebservice { get; set; }
        /// <summary>
        /// As with IdSexoFk, Required has no effect on a non-nullable int, and 0 passes.
        /// </summary>
        [Column("ID_ORIGEM_CADASTRO_FK")]
        [Required]
        public int IdOrigemCadastroFk { get; set; }
        [Column("DT_ENVIO_DATASUS")]
        public DateTime? DtEnvioDatasus { get; set; }
        /// <summary>
        /// Despite the Id prefix, this is a string of up to 58 characters, not a numeric key.
        /// </summary>
        [Column("ID_USUARIO_DATASUS")]
        [StringLength(58)]
        public string IdUsuarioDatasus { get; set; }
        [Column("ID_ETNIA_FK")]
        public int? IdEtniaFk { get; set; }
        [Column("CD_PROTOCOLO_CADASTRO")]
        [StringLength(15)]
        public string CdProtocoloCadastro { get; set; }
        /// <summary>
        /// These keys use Int64? while most others use int?. Each property type must match what the
        /// column returns, or materialization may fail.
        /// </summary>
        [Column("ID_TIPO_NACIONALIDADE_FK")]
        public Int64? IdTipoNacionalidadeFk { get; set; }
        [Column("ID_ORIGEM_ENDERECO_FK")]
        public Int64? IdOrigemEnderecoFk { get; set; }
        /// <summary>
        /// The FL columns are one-character flags. Their allowed values are not defined in this
        /// class.
        /// </summary>
        [Column("FL_USU_SEM_NUMERO_RESID")]
        [StringLength(1)]
        public string FlUsuSemNumeroResid { get; set; }
        [Column("FL_SEM_CELULAR")]
        [StringLength(1)]
        public string FlSemCelular { get; set; }
        [Column("FL_CONVENIO")]
        [StringLength(1)]
        public string FlConvenio { get; set; }
        [Column("NM_SOCIAL")]
        [StringLength(70)]
        [DisplayName("Nome Social")]
        public string NmSocial { get; set; }
        /// <summary>
        /// The Int64? audit keys are separate columns from IdUsuarioInclusao and IdUsuarioUltAlt.
        /// Neither pair is filled from the other.
        /// </summary>
        [Column("ID_USUARIO_SERVIC_ULT_ALT_FK")]
        public Int64? IdUsuarioServicUltAltFk { get; set; }
        [Column("ID_USUARIO_SERVIC_INCLUSAO_FK")]
        public Int64? IdUsuarioServicInclusaoFk { get; set; }
        [Column("FL_PAI_DESCONHECIDO")]
        [StringLength(1)]
        public string FlPaiDesconhecido { get; set; }
        [Column("FL_MAE_DESCONHECIDA")]
        [StringLength(1)]
        public string FlMaeDesconhecida { get; set; }
        [Column("DS_OBSERVACAO")]
        [StringLength(300)]
        public string DsObservacao { get; set; }
        [Column("NR_DNV")]
        [StringLength(40)]
        public string NrDnv { get; set; }
        /// <summary>
        /// This is a different column from CdPortariaNacionalizacao and has a different limit, 40
        /// characters versus 16. The two are stored and validated independently.
        /// </summary>
        [Column("CD_PORTARIA_NATURALIZACAO")]
        [StringLength(40)]
        public string CdPortariaNaturalizacao { get; set; }
        [Column("ID_PASSAPORTE_FK")]
        public int? IdPassaporteFk { get; set; }
        /// <summary>
        /// The completeness value is stored as given. Nothing here derives it from the other
        /// fields.
        /// </summary>
        [Column("DS_COMPLETUDE_CADASTRO")]
        [StringLength(10)]
        public string DsCompletudeCadastro { get; set; }
        /// <summary>
        /// The fax number and its area code share the same 20-character limit, which is wider than
        /// the 5-character limit used for the mobile area code.
        /// </summary>
        [Column("CD_FAX")]
        [StringLength(20)]
        public string CdFax { get; set; }
        [Column("CD_DDD_FAX")]
        [StringLength(20)]
        public string CdDddFax { get; set; }
        /// <summary>
        /// Nullable, so a record that has never been synchronized simply holds null.
        /// </summary>
        [Column("DH_ULT_SINCRONIZACAO")]
        public DateTime? DhUltSincronizacao { get; set; }
        /// <summary>
        /// Both family flags are Required, so every insert must supply a non-blank character for
        /// each.
        /// </summary>
        [Column("FL_MEMBRO_FAMILIA_MAB")]
        [StringLength(1)]
        [Required]
        public string FlMembroFamiliaMab { get; set; }
        [Column("FL_MEMBRO_RESP_FAMILIA_MAB")]
        [StringLength(1)]
        [Required]
        public string FlMembroRespFamiliaMab { get; set; }
        /// <summary>
        /// This is the only optional flag among the final three.
        /// </summary>
        [Column("FL_SEM_TEL_RESIDENCIAL")]
        [StringLength(1)]
        public string FlSemTelResidencial { get; set; }
    }
}
