/*
 * Describes one appointment for display: its status, specialty, time, procedure, help and message
 * texts, and a set of flags telling the client which actions to offer. It also carries the
 * underlying VwAgendAutoAgendamento row.
 */
using Entidades.Siga;
using System;

namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MsAgendamento
    {
        public string StatusAgendaFacil { get; set; }

        public string EspecialidadeAgendaFacil { get; set; }

        public DateTime? DataHoraAgendaFacil { get; set; }

        public string ProcedimentoAgendaFacil { get; set; }

        public string AjudaAgendaFacil { get; set; }

        public string MensagemAgendaFacil { get; set; }

        /// <summary>
        /// Every flag defaults to false, so an action stays unavailable unless code sets its flag.
        /// </summary>
        public bool PermiteAgendar { get; set; }

        public bool PermiteCancelar { get; set; }

        public bool PermiteInativarNaoPrecisoMais { get; set; }

        public bool PermiteCancelarNaoPrecisoMais { get; set; }

        public bool PermiteCancelarDataHoraNaoServe { get; set; }

        public bool PermiteConfirmar { get; set; }

        public bool PermiteReagendar { get; set; }

        public bool PermiteCancelamento { get; set; }

        public bool PermiteReagendamento { get; set; }

        public VwAgendAutoAgendamento VwAgendAutoAgendamento { get; set; }
    }
}
