// Stand-in for Xam.Plugin.Media: the phone's camera and gallery. Both hand over the picture file that
// the environment variable APP3_PHOTO names, copied where the app asks; without one the user cancels.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
        public int CompressionQuality { get; set; } = 100;
        public int? MaxWidthHeight { get; set; }
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose() { }
    }

    public interface IMedia
    {
        Task<bool> Initialize();
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public class CrossMedia : IMedia
    {
        public static IMedia Current { get; } = new CrossMedia();

        public Task<bool> Initialize() => Task.FromResult(true);
        /// <summary>
        /// This is always true here, while the plugin reports whether the device has a camera.
        /// </summary>
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;

        /// <summary>
        /// Only the folder and name are used here; the size and quality options, which the plugin
        /// applies, are ignored, as they are for PickPhotoAsync.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) =>
            Task.FromResult(Store(options?.Directory, options?.Name));

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Task.FromResult(Store("Picked", null));

        /// <summary>
        /// Copies the phone's picture into the app's pictures folder under a free name.
        /// </summary>
        static MediaFile Store(string directory, string name)
        {
            var source = Environment.GetEnvironmentVariable("APP3_PHOTO");
            if (string.IsNullOrEmpty(source) || !File.Exists(source))
                return null;
            var folder = Path.Combine(Path.GetTempPath(), "App3Pictures", directory ?? "");
            Directory.CreateDirectory(folder);
            name = name ?? "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(source);
            var path = Path.Combine(folder, name);
            for (var i = 1; File.Exists(path); i++)
                path = Path.Combine(folder, $"{Path.GetFileNameWithoutExtension(name)}_{i}{Path.GetExtension(name)}");
            File.Copy(source, path);
            return new MediaFile(path);
        }
    }
}
