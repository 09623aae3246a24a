using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class MeusDados
    {
        Image imgFoto;

        /// <summary>
        /// Tapping the avatar picks a profile image.
        /// </summary>
        void SelecionarImagemAvatar(object sender, EventArgs e)
        {
        }
    }
}
