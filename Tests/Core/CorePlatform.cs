using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Tests.Database;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Tests.Core
{
    /// <summary>
    /// FormsPlatform plus an image cache store: a view whose Source is a URL string builds a
    /// UriImageSource, whose type initializer makes its cache folder in that store. Replaces only
    /// the bare FormsPlatform (or nothing), never a host's fuller platform.
    /// </summary>
    internal class CorePlatform : FormsPlatform, IPlatformServices
    {
        private readonly FolderList _store = new FolderList();

        public static void Ensure()
        {
            FormsPlatform.Ensure();
            if (Device.PlatformServices.GetType() == typeof(FormsPlatform))
            {
                Device.PlatformServices = new CorePlatform();
            }
        }

        IIsolatedStorageFile IPlatformServices.GetUserStoreForApplication() => _store;

        // Folders only; no file is ever stored, since no test loads an image.
        private class FolderList : IIsolatedStorageFile
        {
            private readonly HashSet<string> _folders = new HashSet<string>();

            public Task CreateDirectoryAsync(string path) { lock (_folders) { _folders.Add(path); } return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) { lock (_folders) { return Task.FromResult(_folders.Contains(path)); } }
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(false);
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => throw new FileNotFoundException(path);
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => throw new NotSupportedException();
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => throw new NotSupportedException();
        }
    }
}
