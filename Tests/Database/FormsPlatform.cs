using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Tests.Database
{
    /// <summary>
    /// The least of Xamarin.Forms' platform services that DependencyService needs (it lists the
    /// loaded assemblies to find [assembly: Dependency] registrations), and an image cache store (a
    /// view whose Source is a URL builds a UriImageSource, whose type initializer makes its cache
    /// folder there). Set only when no host set one.
    /// </summary>
    internal class FormsPlatform : IPlatformServices
    {
        public static void Ensure()
        {
            try
            {
                if (Device.PlatformServices is FormsPlatform)
                {
                    return;
                }
            }
            catch (InvalidOperationException)
            {
            }
            Device.PlatformServices = new FormsPlatform();
        }

        public bool IsInvokeRequired => false;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => input;
        public string GetMD5Hash(string input) => input;
        public Color GetNamedColor(string name) => Color.Default;
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => _store;
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() { }
        public void StartTimer(TimeSpan interval, Func<bool> callback) { }

        private readonly FolderList _store = new FolderList();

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
