using App3.Models;
using App3.ViewModels;
using Entidades.Siga;
using System.Collections.Generic;
using Xamarin.Forms;

namespace App3.Views
{
    /// <summary>
    /// Dates and times of the chosen unit's slots for one specialty.
    /// </summary>
    public class SelecionarDataHoraVaga : ContentPage
    {
        public SelecionarDataHoraVaga(UsuarioAutenticado usuarioAutenticado, string especialidade, List<MsAgendamentoBind> listaAgendamentos, List<VwVagaAgendamento> listaVagas, bool eLocal, bool eReagendar, MsAgendamentoBind dadosAgendamento)
        {
            Title = especialidade;
        }
    }
}
