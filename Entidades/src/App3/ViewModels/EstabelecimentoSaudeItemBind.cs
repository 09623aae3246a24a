/*
 * Extends the establishment list item with a command so each row can carry its own tap action.
 */
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class EstabelecimentoSaudeItemBind : EstabelecimentoSaudeItem
    {
        public Command ItemTappedCommand { get; set; }

    }
}
