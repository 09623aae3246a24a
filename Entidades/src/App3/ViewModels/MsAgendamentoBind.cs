/*
 * Wraps an appointment record with a tap command and a message string, so one row of an
 * appointment list can bind to them.
 */
using SOLMEVEX_APIS.V1.AgendaFacil.Modelos;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class MsAgendamentoBind
    {
        public MsAgendamento MsAgendamento{ get; set; }
        public Command ItemTappedCommand { get; set; }

        public string Mensagem { get; set; }

    }
}
