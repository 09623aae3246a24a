/*
 * Takes or picks a photo through the Plugin.Media API and exposes the result through three public
 * properties: the media file, its path and an ImageSource for display. TakePhoto and PickPhoto
 * first clear those properties and check device support. They fill the properties only when an
 * image comes back. Exceptions and unsupported devices are shown through DialogService rather than
 * rethrown, so callers should await a call and then check the properties. ReadFully is separate
 * and turns a stream, such as one from ImgFile.GetStream(), into a byte array.
 */
using Plugin.Media.Abstractions;
using System.Threading.Tasks;
using Plugin.Media;
using Xamarin.Forms;
using System.IO;

namespace App3.Services
{
    public class CameraService
    {
        private DialogService dialogService;

        public string UrlImg { get; set; }
        public ImageSource ImageSource { get; set; }

        public MediaFile ImgFile { get; set; }
       
        public CameraService()
        {
            dialogService = new DialogService();
        }

        /// <summary>
        /// directory and ImgFileName go into the capture options as the storage folder and file
        /// name; the photo is saved small at 80 percent quality.
        /// </summary>
        public async Task TakePhoto(string directory,string ImgFileName)
        {
            
            try {
                // Clearing first means an early return, a failure or an empty result leaves no
                // previous photo behind.
                ImgFile = null;
                UrlImg = "";
                ImageSource = null;
                //Validar si no hay Cámara
                if (!CrossMedia.Current.IsCameraAvailable || !CrossMedia.Current.IsTakePhotoSupported)
                {
                    await dialogService.ShowMessage("Error", "Cámara no válida");
                    return;
                }
                //Selección de la fotografía con los campos requeridos
                ImgFile = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    PhotoSize = PhotoSize.Small,
                    Directory = directory,
                    Name = ImgFileName,
                    CompressionQuality = 80
                });

               
                // With a null result, UrlImg stays "" and ImageSource stays null.
                if (ImgFile != null)
                {
                    //Guarda la Url de la imagen en la variable UrlImg
                    UrlImg = ImgFile.Path;
                    //Carga la imagen con el ImgFile
                    if (ImgFile != null)                    
                        ImageSource = ImageSource.FromStream((() => ImgFile.GetStream()));
                    
                }
            }
            catch (System.Exception ex)
            {

                await dialogService.ShowMessage("Error", ex.Message);
            }
        }

        public async Task PickPhoto()
        {
            try
            {
                ImgFile = null;
                UrlImg = "";
                ImageSource = null;
                //Validar si no hay selección de imágenes
                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await dialogService.ShowMessage("Error", "Imágenes no soportadas");
                    return;
                }
                //selección de la imagen
                Plugin.Media.Abstractions.MediaFile file = await CrossMedia.Current.PickPhotoAsync(
                    new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Small,
                        CompressionQuality = 80
                    });
                // ImgFile is assigned even when the pick returns null, keeping the cleared state.
                ImgFile = file;
                //Carga la imagen en el control
                if (ImgFile != null)
                {
                    UrlImg = ImgFile.Path;
                    if (ImgFile != null)
                        ImageSource = ImageSource.FromStream((() => ImgFile.GetStream()));
                }
            }
            catch (System.Exception ex)
            {

                await dialogService.ShowMessage("Error", ex.Message);
            }
        }

        //Conversión del flujo de la imagen a un arreglo de bytes
        public byte[] ReadFully(Stream input)
        {
            // Reads 16 KB chunks from the stream's current position until Read returns 0, so the
            // length need not be known; a 40 KB stream read in full chunks arrives as 16, 16 and 8
            // KB.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                while (true)
                {
                    int read = input.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        break;
                    ms.Write(buffer, 0, read);
                }

                // ToArray holds only the bytes written, so an empty stream gives an empty array;
                // the input stream is not disposed here.
                return ms.ToArray();
            }
        }

    }
}
