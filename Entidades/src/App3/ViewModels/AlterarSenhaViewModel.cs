/*
 * Validates a password-change form and submits it to the users API with the signed-in user's
 * token. The command checks, in this order, connectivity, the three required fields, that the new
 * password matches its confirmation, the format rule for the current and new passwords, and that
 * the new password differs from the current one. It stops at the first failure and reports it
 * through a MessagingCenter "OkMessage". On success it shows a confirmation dialog whose callback
 * runs the evaluation step, then pops the page. A false result and any exception show the same
 * failure text.
 */
using App3.Models;
using App3.Service;
using Apis.SaudeApis.V1.AgendaFacil;
using Apis.SaudeApis.V1.AgendaFacil.Models;
using System;
using System.Threading.Tasks;
using Util;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class AlterarSenhaViewModel : BaseViewModel
    {
        /// <summary>
        /// Used to pop this page after success and handed to the evaluation callback.
        /// </summary>
        INavigation _navigation { get; set; }

        /// <summary>
        /// Supplies the token sent with the password-change request and is passed to the evaluation
        /// step.
        /// </summary>
        public UsuarioAutenticado UsuarioAutenticado { get; set; }

        public Command AlterarSenhaCommand { get; set; }
        /// <summary>
        /// These three are plain auto-properties that raise no change notification, so the view
        /// model never pushes values back to the view; they are only read when the command runs.
        /// </summary>
        public string SenhaAtual { get; set; }
        public string SenhaNova { get; set; }
        public string SenhaNovaConfirmacao { get; set; }

        IDialogService _dialogService;

        public AlterarSenhaViewModel(INavigation navigation, IDialogService dialogService, UsuarioAutenticado usuarioAutenticado)
        {

            _navigation = navigation;
            UsuarioAutenticado = usuarioAutenticado;
            _dialogService = dialogService;

            // Command takes an Action, so this lambda is async void; the try/catch inside
            // ExecuteAlterarSenhaCommand keeps exceptions from escaping it.
            AlterarSenhaCommand = new Command(async () => await ExecuteAlterarSenhaCommand());
        }

        async Task ExecuteAlterarSenhaCommand()
        {

            // A second tap while a request is pending returns silently instead of sending a
            // duplicate request.
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                // Connectivity is checked before any field validation, so an offline user sees
                // only the network message.
                var connectivity = new Service.Connectivity();
                var conectado = connectivity.Conectado;
                if (!conectado)
                {
                    MessagingCenter.Send(this, "OkMessage", "Verifique conexão de rede.");
                    return;
                }

                // IsNullOrWhiteSpace rejects null, empty and whitespace-only input alike.
                if (string.IsNullOrWhiteSpace(SenhaAtual))
                {
                    MessagingCenter.Send(this, "OkMessage", "O campo Senha Atual é obrigatório.");
                    return;
                }

                if (string.IsNullOrWhiteSpace(SenhaNova))
                {
                    MessagingCenter.Send(this, "OkMessage", "O campo Senha Nova é obrigatório.");
                    return;
                }
                if (string.IsNullOrWhiteSpace(SenhaNovaConfirmacao))
                {
                    MessagingCenter.Send(this, "OkMessage", "O campo Confirmação Senha Nova é obrigatório.");
                    return;
                }

                // String inequality here is ordinal and case-sensitive. It runs before the format
                // checks, so a mismatch is reported even when both values would also fail the
                // format rule.
                if (SenhaNova != SenhaNovaConfirmacao)
                {
                    MessagingCenter.Send(this, "OkMessage", "Os campos Senha Nova e Confirmação Senha Nova devem ser iguais.");
                    return;
                }

                // The current password is held to the same format rule as the new one, so a
                // current password that fails it is rejected here without calling the API.
                if (!UtilValidacao.IsSenhaValida(SenhaAtual))
                {
                    MessagingCenter.Send(this, "OkMessage", "Senha Atual inválidada. A senha deve possuir no mínimo 5 caracteres e no máximo 100, sendo obrigatório pelo menos 1 caractere minúsculo e 1 numérico.");
                    return;
                }

                if (!UtilValidacao.IsSenhaValida(SenhaNova))
                {
                    MessagingCenter.Send(this, "OkMessage", "A senha deve possuir no mínimo 5 caracteres e no máximo 100, sendo obrigatório pelo menos 1 caractere minúsculo e 1 numérico.");
                    return;
                }

                // At this point the new password already equals its confirmation, so comparing it
                // with the current password alone is enough.
                if (SenhaNova == SenhaAtual)
                {
                    MessagingCenter.Send(this, "OkMessage", "A nova senha não pode ser igual a senha atual.");
                    return;
                }

                // The confirmation is sent as well, although it was already checked to match.
                var senhaInput = new AlterarSenhaInput
                {
                    SenhaAtual = SenhaAtual,
                    NovaSenha = SenhaNova,
                    ConfirmarNovaSenha = SenhaNovaConfirmacao
                };


                var apiAspNetUsers = new ApiAspNetUsers();
                // The API result is a plain bool; false is treated as a wrong current password.
                var retorno = await apiAspNetUsers.AlterarSenha(UsuarioAutenticado.Token, senhaInput);
                if (retorno)
                {
                    // The evaluation step runs from the dialog's callback; the page pop follows
                    // once ShowMessage completes.
                    await _dialogService.ShowMessage("Senha alterada com sucesso.", "Confirmação", "Ok", async () =>
                        await Global.ExecutaAvaliacaoAsync(UsuarioAutenticado,"AlterarSenha", _navigation));
                    await _navigation.PopAsync();
                }
                else
                {
                    MessagingCenter.Send(this, "OkMessage", "Falha ao alterar a senha. Verifique se você digitou sua senha atual corretamente.");
                }
            }
            catch (Exception ex)
            {

                // Any exception, including network or server errors, shows the same text as a
                // rejected change, so the user cannot tell the two apart.
                MessagingCenter.Send(this, "OkMessage", "Falha ao alterar a senha. Verifique se você digitou sua senha atual corretamente.");
            }
            finally
            {

                // Runs on every path, including the early validation returns, so the command is
                // never left locked.
                IsBusy = false;
            }


        }
    }
}
