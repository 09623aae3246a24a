using App3.Models;
using App3.Service;
using Apis.SaudeApis.V1.AgendaFacil;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// The profile page's data: the user, the address line, whether the CPF may be edited, and the
    /// save command that sends the edited contact fields.
    /// </summary>
    public class MeusDadosViewModel : BaseViewModel
    {
        IDialogService _dialogService;

        public UsuarioAutenticado UsuarioAutenticado { get; set; }

        public string Endereco { get; set; }

        /// <summary>
        /// A CPF on record can't be changed here; a missing one can be filled in.
        /// </summary>
        public bool CpfIsReadOnly { get; set; }

        public Command SalvarCommand { get; set; }

        public MeusDadosViewModel(IDialogService dialogService, UsuarioAutenticado usuarioAutenticado)
        {
            _dialogService = dialogService;
            UsuarioAutenticado = usuarioAutenticado;
            var pessoa = usuarioAutenticado.Pessoa;
            Endereco = pessoa.NmLogradouro + ", " + pessoa.NrNumero + " - " + pessoa.NmBairro;
            CpfIsReadOnly = !string.IsNullOrEmpty(pessoa.CdCpf);
            SalvarCommand = new Command(async () => await ExecuteSalvarCommand());
        }

        async Task ExecuteSalvarCommand()
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                var salvo = await new ApiAspNetUsers().AlterarDados(UsuarioAutenticado.Token, UsuarioAutenticado.Pessoa);
                await _dialogService.ShowMessage(salvo ? "Dados salvos com sucesso." : "Falha ao salvar os dados. Verifique o e-mail e o celular.", "Perfil", "Ok", null);
            }
            catch (Exception)
            {
                await _dialogService.ShowMessage("Falha ao salvar os dados.", "Perfil", "Ok", null);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
