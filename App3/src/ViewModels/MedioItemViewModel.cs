/*
 * Represents one photo attached to an evaluation. Its commands either take a photo or pick one
 * through a CameraService, then copy the resulting path, image source and media file from that
 * service into this item. IsRunning is set to true before the awaited camera call and to false
 * after it, so a bound activity indicator covers the wait. The service's properties are read only
 * after the await completes, so they reflect that call.
 */
namespace App3.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Input;
    using App3.Services;
    using GalaSoft.MvvmLight.Command;
    using Plugin.Media.Abstractions;
    using Xamarin.Forms;

    public class MedioItemViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Services
        /// <summary>
        /// One CameraService per item. TakePhoto and PickPhoto leave their results in the service's
        /// properties, and the commands read them back from there.
        /// </summary>
        CameraService cameraService;
        #endregion

        #region Properties
        public string Tipo { get; set; }
        private int id;
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                OnPropertyChanged("Id");
            }
        }
        private ImageSource imageSource;
        public ImageSource ImageSource
        {
            get
            {
                return imageSource;
            }
            set
            {
                imageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }
        public string Comentario { get; set; }
        private MediaFile fileImg;
        public MediaFile FileImg
        {
            get
            {
                return fileImg;
            }
            set
            {
                fileImg = value;
                OnPropertyChanged("FileImg");
            }
        }
        private Stream stream;
        public Stream Stream
        {
            get
            {
                return stream;
            }
            set
            {
                stream = value;
                OnPropertyChanged("Stream");
            }
        }
        public string UrlImg { get; set; }
        private bool isRunning;
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
            set 
            {
                isRunning = value;
                OnPropertyChanged("IsRunning");
            }
        }
        #endregion

        #region Contructors
        public MedioItemViewModel()
        {
            cameraService = new CameraService();
        }
        #endregion

        #region Commands

        public ICommand TakeImgCommand
        {
            get
            {
                return new RelayCommand(TakeImg);
            }
        }

        async void TakeImg()
        {
            IsRunning = true;
            // The folder and file name are fixed literals, so every call passes the same pair to
            // the service.
            await cameraService.TakePhoto("Evaluaciones", "Evaluacion1.jpg");
            UrlImg = cameraService.UrlImg;
            ImageSource = cameraService.ImageSource;
            fileImg = cameraService.ImgFile;
            // If the awaited call throws, this line is not reached and IsRunning stays true.
            IsRunning = false;
        }
        public ICommand PickImgCommand
        {
            get
            {
                return new RelayCommand(PickImg);
            }
        }

        async void PickImg()
        {
            // Follows the same sequence as TakeImg, except that the image is obtained through
            // PickPhoto.
            IsRunning = true;
            await cameraService.PickPhoto();
            UrlImg = cameraService.UrlImg;
            ImageSource = cameraService.ImageSource;
            fileImg = cameraService.ImgFile;
            IsRunning = false;
        }
        public ICommand DeleteImgCommand
        {
            get
            {
                return new RelayCommand(DeleteImg);
            }
        }
        void DeleteImg()
        {

        }
        #endregion
        #region Metodos
        public void OnPropertyChanged(string propertyName)
        {
            var changed = PropertyChanged;
            // The local copy keeps the null check and the invocation on the same delegate.
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
