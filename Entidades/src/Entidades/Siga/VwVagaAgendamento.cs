/*
 * Carries one row of an appointment-slot view: the slot time and attendance limit, status and type
 * codes, and the activity, procedure, professional, group, responsible person, equipment and
 * establishment with its address and phone. Each property is nullable, so rows with missing parts
 * still load. Each id ending in Fk sits beside its name or description, so readers need no further
 * lookups to show a slot.
 */
using Entidades.AgendaFacil;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Entidades.Siga
{
    public class VwVagaAgendamento
    {
        
        /// <summary>
        /// This is nullable even though its column name marks a primary key. The class declares no
        /// Key attribute, so no key is set in this class.
        /// </summary>
        [Column("ID_VAGA_AGENDAMENTO_PK")]
        public long? IdVagaAgendamentoPk { get; set; }

        [Column("DH_VAGA")]
        public DateTime? DhVaga { get; set; }

        /// <summary>
        /// A second timestamp, kept apart from DhVaga, that may be null on its own.
        /// </summary>
        [Column("DH_LIMITE_PRESENCA")]

        public DateTime? DhLimitePresenca { get; set; }

        [Column("ID_STATUS_VAGA_FK")]
        public int? IdStatusVagaFk { get; set; }

        /// <summary>
        /// The type codes are held as strings, unlike the integer status id above.
        /// </summary>
        [Column("CD_TIPO_AGENDA_FK")]
        public string CdTipoAgendaFk { get; set; }

        [Column("CD_TIPO_ATENDIMENTO_FK")]
        public string CdTipoAtendimentoFk { get; set; }
                
        [Column("DS_PROTOCOLO")]
        public string DsProtocolo { get; set; }
        
        [Column("TX_RECOMENDACOES")]
        public string TxRecomendacoes { get; set; }

        /// <summary>
        /// These flags are strings, not bools, so callers must compare their raw text.
        /// </summary>
        [Column("IN_COLETA_EXAME")]
        public string InColetaExame { get; set; }

        [Column("IN_ENCAIXE")]        
        public string InEncaixe { get; set; }

        /// <summary>
        /// The activity appears three ways: internal id, SUS code and description. Each is filled
        /// independently.
        /// </summary>
        [Column("ID_ATIVIDADE_PROFISSIONAL_FK")]
        public int? IdAtividadeProfissionalFk { get; set; }

        [Column("CD_ATIVIDADE_PROFISSIONAL_SUS")]        
        public string CdAtividadeProfissionalSus { get; set; }

        [Column("DS_ATIVIDADE_PROFISSIONAL")]
        public string DsAtividadeProfissional { get; set; }
        
        [Column("ID_PROCEDIMENTO_FK")]
        public int? IdProcedimentoFk { get; set; }

        [Column("CD_PROCEDIMENTO_SUS")]
        public string CdProcedimentoSus { get; set; }

        [Column("DS_PROCEDIMENTO")]
        public string DsProcedimento { get; set; }

        [Column("DS_REDUZIDA")]
        public string DsReduzida { get; set; }
        
        /// <summary>
        /// There are two person links, the professional and a responsible person, each given as an
        /// id plus a name.
        /// </summary>
        [Column("ID_PESSOA_FK_PROFISSIONAL")]
        public int? IdPessoaFkProfissional { get; set; }

        [Column("NM_PESSOA_PROFISSIONAL")]
        public string NmPessoaProfissional { get; set; }
        
        [Column("ID_ATIVIDADE_GRUPO_FK")]
        public int? IdAtividadeGrupoFk { get; set; }

        [Column("NM_ATIVIDADE_GRUPO")]
        public string NmAtividadeGrupo { get; set; }
        
        [Column("ID_PESSOA_FK_RESPONSAVEL")]
        public int? IdPessoaFkResponsavel { get; set; }

        [Column("NM_PESSOA_RESPONSAVEL")]
        public string NmPessoaResponsavel { get; set; }
        
        [Column("ID_EQUIPAMENTO_FK")]
        public int? IdEquipamentoFk { get; set; }

        [Column("DS_EQUIPAMENTO")]
        public string DsEquipamento { get; set; }
        
        /// <summary>
        /// The establishment id is followed by its trade name, neighbourhood, street, number and
        /// phone, all held as text.
        /// </summary>
        [Column("ID_ESTABELECIMENTO_SAUDE_FK")]
        public int? IdEstabelecimentoSaudeFk { get; set; }

        [Column("NM_FANTS")]
        public string NmFants { get; set; }
        
        [Column("NM_BAIRRO")]
        public string NmBairro { get; set; }
        
        [Column("NM_LOGR")]
        public string NmLogr { get; set; }
        
        [Column("NM_NUMERO")]
        public string NmNumero { get; set; }
        
        [Column("CD_TELEF_ESTABL_SAUD")]
        public string CdTelefEstablSaud { get; set; }
    }
}
