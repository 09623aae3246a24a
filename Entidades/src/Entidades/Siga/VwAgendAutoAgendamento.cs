/*
 * Maps rows of VW_AGEND_AUTO_AGENDAMENTO into a flat object covering patient, procedure,
 * waiting-list entry, requesting and executing establishment, and slot data. Every property is
 * either nullable or a string, so any column may come back NULL without failing materialization.
 * Nothing here sets values or builds relations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    [Table("VW_AGEND_AUTO_AGENDAMENTO")]
    public class VwAgendAutoAgendamento
    {
        [StringLength(20)]
        [Column("TIPO_REGISTRO")]
        public string TipoRegistro { get; set; }

        /// <summary>
        /// Identifier columns use differing CLR types: decimal? for IdFilaEspera, int? for IdPessoa
        /// and long? further down. Each must match its source column's type for mapping to succeed,
        /// so keep them as declared.
        /// </summary>
        [Column("ID_FILA_ESPERA")]
        public decimal? IdFilaEspera { get; set; }

        [Column("ID_PESSOA")]
        public int? IdPessoa { get; set; }

        [StringLength(15)]
        [Column("CNS_PACIENTE")]
        public string CnsPaciente { get; set; }

        [StringLength(11)]
        [Column("CPF_PACIENTE")]
        public string CpfPaciente { get; set; }

        /// <summary>
        /// These name columns allow 4000 characters, far more than the 70-character NmPessoa in
        /// ProfissionalSaude, so copying a name from here into that entity can exceed its limit.
        /// </summary>
        [StringLength(4000)]
        [Column("NOME_PACIENTE")]
        public string NomePaciente { get; set; }

        [StringLength(4000)]
        [Column("NOME_SOCIAL_PACIENTE")]
        public string NomeSocialPaciente { get; set; }

        [StringLength(4000)]
        [Column("NOME_MAE_PACIENTE")]
        public string NomeMaePaciente { get; set; }

        [Column("DATA_NASCIMENTO")]
        public DateTime? DataNascimento { get; set; }

        /// <summary>
        /// CodProcedimento is numeric, while CodProcedimentoSus is a string with no [StringLength],
        /// so no length check applies to it. VwProcedimento caps its own CdProcedimentoSus at 9
        /// characters.
        /// </summary>
        [Column("COD_PROCEDIMENTO")]
        public int? CodProcedimento { get; set; }

        [Column("COD_PROCEDIMENTO_SUS")]
        public string CodProcedimentoSus { get; set; }

        [StringLength(250)]
        [Column("DESCRICAO_PROCEDIMENTO")]
        public string DescricaoProcedimento { get; set; }

        [StringLength(4000)]
        [Column("LISTA_CID")]
        public string ListaCid { get; set; }

        [Column("COD_ESPECIALIDADE")]
        public int? CodEspecialidade { get; set; }

        [StringLength(100)]
        [Column("ESPECIALIDADE")]
        public string Especialidade { get; set; }

        [Column("DATA_ENTRADA_FILA")]
        public DateTime? DataEntradaFila { get; set; }

        [Column("ID_PROFISSIONAL_SOLICITANTE")]
        public decimal? IdProfissionalSolicitante { get; set; }

        [Column("ID_ESTABELECIMENTO_SOLICITANTE")]
        public int? IdEstabelecimentoSolicitante { get; set; }

        [StringLength(10)]
        [Column("CMES_SOLICITANTE")]
        public string CmesSolicitante { get; set; }

        [StringLength(60)]
        [Column("ESTABELECIMENTO_SOLICITANTE")]
        public string EstabelecimentoSolicitante { get; set; }

        [StringLength(100)]
        [Column("TIPO_EXAME")]
        public string TipoExame { get; set; }

        /// <summary>
        /// Two-character status code; the codes and their meanings are not defined in this class.
        /// </summary>
        [StringLength(2)]
        [Column("STATUS_AGENDAMENTO")]
        public string StatusAgendamento { get; set; }

        [Column("ID_SOLIC_ATENDIMENTO")]
        public decimal? IdSolicAtendimento { get; set; }

        [Column("ID_AGENDAMENTO")]
        public decimal? IdAgendamento { get; set; }

        [StringLength(40)]
        [Column("NUMERO_FICHA_ATENDIMENTO")]
        public string NumeroFichaAtendimento { get; set; }

        [Column("CD_TIPO_ATENDIMENTO")]
        public string CdTipoAtendimento { get; set; }

        [StringLength(70)]
        [Column("MOTIVO_EXCLUSAO")]
        public string MotivoExclusao { get; set; }

        /// <summary>
        /// The slot's date and time are stored apart: DataVaga is a DateTime? and HoraVaga a string
        /// of at most 5 characters. A value such as 08:30 fits that limit, and building one instant
        /// from the pair requires parsing HoraVaga.
        /// </summary>
        [Column("DATA_VAGA")]
        public DateTime? DataVaga { get; set; }

        [StringLength(5)]
        [Column("HORA_VAGA")]
        public string HoraVaga { get; set; }

        [Column("ID_ESTABELECIMENTO_EXECUTANTE")]
        public decimal? IdEstabelecimentoExecutante { get; set; }

        [StringLength(60)]
        [Column("ESTABELECIMENTO_EXECUTANTE")]
        public string EstabelecimentoExecutante { get; set; }

        [Column("ENDERECO_EXECUTANTE")]
        [StringLength(4000)]
        public string EnderecoExecutante { get; set; }

        [Column("CEP_EXECUTANTE")]
        [StringLength(8)]
        public string CepExecutante { get; set; }

        [StringLength(4000)]
        [Column("BAIRRO_EXECUTANTE")]
        public string BairroExecutante { get; set; }

        [StringLength(4000)]
        [Column("PREPARO")]
        public string Preparo { get; set; }

        [Column("ENDERECO_SOLICITANTE")]
        [StringLength(4000)]
        public string EnderecoSolicitante { get; set; }

        [StringLength(8)]
        [Column("CEP_SOLICITANTE")]
        public string CepSolicitante { get; set; }

        [Column("BAIRRO_SOLICITANTE")]
        [StringLength(4000)]
        public string BairroSolicitante { get; set; }

        [Column("DATA_HORA_INCLUSAO")]
        public DateTime? DataHoraInclusao { get; set; }

        [Column("DATA_MARCACAO")]
        public DateTime? DataMarcacao { get; set; }

        /// <summary>
        /// Both automatic-scheduling flags are single-character strings; their allowed values are
        /// not set here.
        /// </summary>
        [Column("FLAG_AGE_AUTOMATICO")]
        [StringLength(1)]
        public string FlagAgeAutomatico { get; set; }

        [Column("FLAG_AGE_AUTOMATICO_CONFIRMADO")]
        [StringLength(1)]
        public string FlagAgeAutomaticoConfirmado { get; set; }

        /// <summary>
        /// Peso is a string of up to 6 characters rather than a number, so any arithmetic on it
        /// needs parsing first.
        /// </summary>
        [Column("PESO")]
        [StringLength(6)]
        public string Peso { get; set; }

        /// <summary>
        /// These two identifiers are long?, like ScaiUsuario.IdUsuario, while other IDs in this
        /// view are decimal? or int?.
        /// </summary>
        [Column("ID_USUARIO_ULTIMA_ALTERACAO")]
        public long? IdUsuarioUltimaAlteracao { get; set; }

        [Column("ID_PROFISSIONAL_EXECUTANTE")]
        public long? IdProfissionalExecutante { get; set; }

        [Column("DH_LIMITE_PRESENCA")]
        public DateTime? DhLimitePresenca { get; set; }
    }
}
