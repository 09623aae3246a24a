/*
 * Collects a transfer request: first and last name, birth date, phone, pharmacy phone and a photo
 * of the bottle. Each IsValid setter re-evaluates SubmitCommand, whose CanSubmit needs all five
 * flags true and a non-empty photo. TakePhoto captures and keeps the image bytes, and Submit
 * generates a token, stores a TransferRequest in session and opens the WalgreensWeb page with
 * type=transfer, whose view model reads that request back.
 */
using App3.CustomControls;
using App3.Helpers;
using App3.Interfaces;
using App3.Resources;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3.ViewModels
{
    public class WalgreensTransferViewModel : BindableBase
    {
        private readonly INavigationService _navigationService;
        private readonly IWalgreensIntegration _walgreensIntegration;
        private readonly IAuditor _auditor;
        private readonly ISession _session;

        /// <summary>
        /// Null until a photo is taken; a later photo replaces it, and a capture that returns no
        /// file keeps it.
        /// </summary>
        private byte[] _imageBytes;
        /// <summary>
        /// The text fields are plain auto-properties with no change notification; only their
        /// validity flags affect the command.
        /// </summary>
        public string FirstName { get; set; }
        private bool _firstNameIsValid;
        public bool FirstNameIsValid
        {
            get => _firstNameIsValid;
            // Stores the flag and makes SubmitCommand re-query CanSubmit without raising
            // PropertyChanged; the other four flags follow the same pattern.
            set
            {
                _firstNameIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        public string LastName { get; set; }
        private bool _lastNameIsValid;
        public bool LastNameIsValid
        {
            get => _lastNameIsValid;
            set
            {
                _lastNameIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        public string BirthDate { get; set; }
        private bool _birthDateIsValid;
        public bool BirthDateIsValid
        {
            get => _birthDateIsValid;
            set
            {
                _birthDateIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        public string PhoneNumber { get; set; }
        private bool _phoneNumberIsValid;
        public bool PhoneNumberIsValid
        {
            get => _phoneNumberIsValid;
            set
            {
                _phoneNumberIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        public string PharmacyPhoneNumber { get; set; }
        private bool _pharmacyPhoneNumberIsValid;
        public bool PharmacyPhoneNumberIsValid
        {
            get => _pharmacyPhoneNumberIsValid;
            set
            {
                _pharmacyPhoneNumberIsValid = value;
                SubmitCommand.ChangeCanExecute();
            }
        }

        private ImageSource _pillBottleThumbnail;
        public ImageSource PillBottleThumbnail
        {
            get => _pillBottleThumbnail;
            set => SetProperty(ref _pillBottleThumbnail, value);
        }

        public Command SubmitCommand { get; set; }
        public Command TakePhotoCommand { get; set; }
        public Command NextCommand { get; set; }

        public WalgreensTransferViewModel(INavigationService navigationService, 
            IWalgreensIntegration walgreensIntegration,
            IAuditor auditor,
            ISession session)
        {
            _navigationService = navigationService;
            _walgreensIntegration = walgreensIntegration;
            _auditor = auditor;
            _session = session;
            SubmitCommand = new Command((obj) => Submit(obj), CanSubmit);
            TakePhotoCommand = new Command((obj) => TakePhoto(obj));
            NextCommand = new Command(Next);
        }

        /// <summary>
        /// Moves focus to the CustomEntry passed as the command parameter; any other parameter is
        /// ignored.
        /// </summary>
        private void Next(object obj)
        {
            if (obj is CustomEntry customEntry)
                customEntry.Focus();
        }

        private async Task TakePhoto(object obj)
        {
            try
            {
                // The plugin is initialized before its availability flags are read.
                await Plugin.Media.CrossMedia.Current.Initialize();

                // Without a camera or photo support the method returns quietly, leaving the image
                // and thumbnail unchanged.
                if (!Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
                {
                    return;
                }

                // PhotoSize.MaxWidthHeight with 300 scales the photo so its longer side is at most
                // 300 pixels, keeping the byte array small.
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Name = "pillbottle.jpg",
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.MaxWidthHeight,
                    MaxWidthHeight = 300,
                });

                // A null file, as when the capture is cancelled, changes nothing.
                if (file == null) return;

                Stream stream = file.GetStream();

                MemoryStream memoryStream = new MemoryStream();
                // The whole photo is copied into memory; these bytes go into the request, while
                // the thumbnail loads separately from the file path.
                stream.CopyTo(memoryStream);

                _imageBytes = memoryStream.ToArray();

                // _imageBytes is a plain field, so the command has to be told to re-check
                // CanSubmit.
                SubmitCommand.ChangeCanExecute();
                PillBottleThumbnail = ImageSource.FromFile(file.Path);
            }
            catch(Exception ex)
            {
                // Camera or file failures are logged and leave the previous photo in place.
                _auditor.LogException(ex);
            }
        }

        private bool CanSubmit(object arg)
        {
            // No photo gives 0, so submit stays disabled even when every field is valid.
            int imageBytes = _imageBytes?.Length ?? 0;

            return FirstNameIsValid && LastNameIsValid && BirthDateIsValid
                   && PhoneNumberIsValid && PharmacyPhoneNumberIsValid && imageBytes > 0;
        }

        private async Task Submit(object obj)
        {
            await _walgreensIntegration.GenerateToken();
            var navParams = new NavigationParameters($"type=transfer");

            var transferRequest = new TransferRequest
            {
                FirstName = FirstName,
                LastName = LastName,
                BirthDate = BirthDate,
                PhoneNumber = PhoneNumber,
                PharmacyNumber = PharmacyPhoneNumber,
                BottleImage = _imageBytes
            };

            // The request, image bytes included, travels through session rather than navigation
            // parameters; WalgreensWebViewModel reads it back under the same key.
            _session.Save(SessionKeys.Walgreens_TransferRequest, transferRequest);
            _auditor.LogEvent(AnalyticsEvents.Walgreens_SubmitTransfer);

            _navigationService.NavigateAsync("NavPage/WalgreensWeb", navParams, true);
        }
    }
}
