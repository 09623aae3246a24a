using Plugin.Media;
using System;
using Xamarin.Forms;

namespace App3.Views
{
    public partial class MeusDados
    {
        Image imgFoto;

        /// <summary>
        /// Tapping the avatar picks a profile image from the gallery; cancelling keeps the current one.
        /// </summary>
        async void SelecionarImagemAvatar(object sender, EventArgs e)
        {
            await CrossMedia.Current.Initialize();
            var foto = await CrossMedia.Current.PickPhotoAsync();
            if (foto != null)
                imgFoto.Source = ImageSource.FromFile(foto.Path);
        }
    }
}
