/*
 * Extends the district item with a command so each district row carries its own tap action, which
 * SelecionarDestritoViewModel assigns.
 */
using App3.Views;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class VwVagaAgendamentoDistritoBind : DistritoItem
    {
        public Command ItemTappedCommand { get; set; }
    }
}
