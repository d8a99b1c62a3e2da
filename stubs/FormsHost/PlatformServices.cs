// Stands in for Xamarin.Forms' Android platform services (what Forms.Init sets up): the UI thread and
// timers on the host's loop, Android's named sizes, hashing, app storage in a folder, opening a link,
// the animation ticker, and the system resources; and the dependencies that Forms.Init registers.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsHost
{
    public sealed class HostPlatformServices : IPlatformServices
    {
        private readonly UiLoop _loop;
        private readonly Action<string> _say;
        private readonly string _storeFolder;

        public HostPlatformServices(UiLoop loop, Action<string> say, string storeFolder)
        {
            _loop = loop;
            _say = say;
            _storeFolder = storeFolder;
            // As Forms.Init does at start: the [assembly: Dependency] exports of the app and the libraries it
            // references, whatever DependencyService read on its first use.
            var register = typeof(DependencyService).GetMethods().First(m => m.Name == "Register" && m.GetGenericArguments().Length == 1);
            var implementor = typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.NonPublic);
            Assembly app = typeof(TalvaLor.App).Assembly;
            foreach (Assembly assembly in app.GetReferencedAssemblies().Select(Assembly.Load).Append(app))
            {
                foreach (DependencyAttribute export in assembly.GetCustomAttributes<DependencyAttribute>())
                {
                    register.MakeGenericMethod((Type)implementor.GetValue(export)).Invoke(null, null);
                }
            }
        }

        public bool IsInvokeRequired
        {
            get { return !_loop.IsUiThread; }
        }

        public string RuntimePlatform
        {
            get { return Device.Android; }
        }

        /// <summary>
        /// Always Light in this stub; on Android the theme follows the device's night mode and
        /// gives Dark when that mode is on.
        /// </summary>
        public OSAppTheme RequestedTheme
        {
            get { return OSAppTheme.Light; }
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            _loop.Enqueue(action);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            _loop.StartTimer(interval, callback);
        }

        public Ticker CreateTicker()
        {
            return new LoopTicker(_loop);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            // Android's sizes in device-independent units.
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default in this stub, while Android maps the NamedPlatformColor
        /// names to the platform's own colors.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            using (HttpResponseMessage response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                var copy = new MemoryStream();
                await response.Content.CopyToAsync(copy).ConfigureAwait(false);
                copy.Position = 0;
                return copy;
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new FolderStorage(_storeFolder);
        }

        /// <summary>
        /// Only reports the link through the host's callback; on Android an activity is started to
        /// view the link.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            _say("open " + uri);
        }

        public void QuitApplication()
        {
            _say("quit");
        }

        /// <summary>
        /// On Android the view's native control is measured; here every view gets the same size,
        /// capped at 360 by 20, whatever its content.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Nothing is drawn: a view asks for a line of a phone's width.
            return new SizeRequest(new Size(Math.Min(widthConstraint, 360), Math.Min(heightConstraint, 20)));
        }
    }

    /// <summary>The animation ticker: a 16 ms timer on the UI loop while animations run.</summary>
    internal sealed class LoopTicker : Ticker
    {
        private readonly UiLoop _loop;
        private int _generation;

        public LoopTicker(UiLoop loop)
        {
            _loop = loop;
        }

        /// <summary>
        /// Android drives its ticker from an animator that fires once per display frame; this one
        /// ticks on a fixed 16 ms timer of the UI loop.
        /// </summary>
        protected override void EnableTimer()
        {
            int generation = ++_generation;
            _loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (generation != _generation)
                {
                    return false;
                }
                SendSignals(-1);
                return generation == _generation;
            });
        }

        protected override void DisableTimer()
        {
            _generation++;
        }
    }

    /// <summary>The app's private storage: files under one folder.</summary>
    internal sealed class FolderStorage : IIsolatedStorageFile
    {
        private readonly string _root;

        public FolderStorage(string root)
        {
            _root = root;
            Directory.CreateDirectory(root);
        }

        private string Full(string path)
        {
            return Path.Combine(_root, path.TrimStart('/', '\\'));
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Full(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Full(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>The system resources (Android's styles); the app names none of them.</summary>
    internal sealed class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// Gives an empty dictionary, unlike Android's provider, which fills in the Device.Styles
        /// entries such as TitleStyle and BodyStyle.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
