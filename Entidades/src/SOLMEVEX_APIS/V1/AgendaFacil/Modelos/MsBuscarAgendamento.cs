/*
 * Response pairing a list of appointments with a list of integer options for starting a new
 * booking.
 */
using System.Collections.Generic;

namespace SOLMEVEX_APIS.V1.AgendaFacil.Modelos
{
    public class MsBuscarAgendamento
    {
        public List<int> ListaOpcaoNovoAgendamento { get; set; }

        public List<MsAgendamento> ListaAgendamento { get; set; }
    }
}
