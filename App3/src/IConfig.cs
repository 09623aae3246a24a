using System.IO;
using SQLite.Net.Interop;

namespace App3
{
    /// <summary>
    /// The platform's storage, registered with DependencyService by the host: the folder of the local
    /// database, the SQLite platform, and the files that hold the photos.
    /// </summary>
    public interface IConfig
    {
        string DirectorioDB { get; }

        ISQLitePlatform Plataforma { get; }

        Stream GetStreamFromPath(string path);
    }
}
