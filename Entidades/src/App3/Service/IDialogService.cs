using System;
using System.Threading.Tasks;

namespace App3.Service
{
    /// <summary>
    /// Shows a message with one button, then runs afterHideCallback.
    /// </summary>
    public interface IDialogService
    {
        Task ShowMessage(string message, string title, string buttonText, Action afterHideCallback);
    }
}
