// Stands in for Xamarin.Forms.Platform.Android's platform services and system resources provider:
// what Device.* asks of the platform (main thread, timers, sizes, opening URIs), posing as Android.
using System;
using System.IO;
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
    public class PlatformServices : IPlatformServices
    {
        readonly MainLoop _loop;
        readonly string _storeFolder;

        /// <summary>
        /// where Device.OpenUri goes: no browser here, the host prints it
        /// </summary>
        public Action<Uri> OpenUri { get; set; }

        public Action Quit { get; set; }

        public PlatformServices(MainLoop loop, string storefolder)
        {
            _loop = loop;
            _storeFolder = storefolder;
        }

        public string RuntimePlatform { get { return Device.Android; } }

        public bool IsInvokeRequired { get { return !_loop.IsMainThread; } }

        /// <summary>
        /// Always Light in this stub; Xamarin.Forms on Android reads the theme from the device's
        /// night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

        public void BeginInvokeOnMainThread(Action action)
        {
            _loop.BeginInvoke(action);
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
            var hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                case NamedSize.Header: return 24;
                case NamedSize.Title: return 22;
                case NamedSize.Subtitle: return 18;
                case NamedSize.Caption: return 12;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default here, while Xamarin.Forms on Android resolves named
        /// platform colours such as the accent colour.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            if (uri.IsFile)
            {
                return File.OpenRead(uri.LocalPath);
            }
            using (var client = new HttpClient())
            {
                var bytes = await client.GetByteArrayAsync(uri, cancellationToken);
                return new MemoryStream(bytes);
            }
        }

        /// <summary>
        /// A plain folder under the constructor's path, where Xamarin.Forms on Android hands out
        /// the application's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new FolderStorage(_storeFolder);
        }

        /// <summary>
        /// Without an OpenUri handler the link is dropped; Xamarin.Forms on Android starts an
        /// activity to view it.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            OpenUri?.Invoke(uri);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            _loop.StartTimer(interval, callback);
        }

        public void QuitApplication()
        {
            Quit?.Invoke();
        }

        /// <summary>
        /// no native controls: a line of text is 8 units a character wide and 30 high
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? string.Empty;
            double w = Math.Max(30, text.Length * 8);
            if (!double.IsInfinity(widthConstraint))
            {
                w = Math.Min(w, widthConstraint);
            }
            return new SizeRequest(new Size(w, 30));
        }

        /// <summary>
        /// the animation ticker, driven by the main loop at 60 frames a second
        /// </summary>
        class LoopTicker : Ticker
        {
            readonly MainLoop _loop;
            bool _enabled;

            public LoopTicker(MainLoop loop)
            {
                _loop = loop;
            }

            protected override void EnableTimer()
            {
                _enabled = true;
                _loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (_enabled)
                    {
                        SendSignals();
                    }
                    return _enabled;
                });
            }

            protected override void DisableTimer()
            {
                _enabled = false;
            }
        }

        /// <summary>
        /// the application's own store (image cache) as a folder
        /// </summary>
        class FolderStorage : IIsolatedStorageFile
        {
            readonly string _root;

            public FolderStorage(string root)
            {
                _root = root;
            }

            string Full(string path)
            {
                return Path.Combine(_root, path);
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
                Directory.CreateDirectory(_root);
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
            }

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(_root);
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }

    /// <summary>
    /// the screen as Device.Info reports it (list views ask it for row heights)
    /// </summary>
    public class ScreenInfo : DeviceInfo
    {
        readonly Func<Size> _size;

        public ScreenInfo(Func<Size> size)
        {
            _size = size;
        }

        public override Size PixelScreenSize { get { return _size(); } }

        public override Size ScaledScreenSize { get { return _size(); } }

        /// <summary>
        /// Fixed at 1, so pixel and scaled sizes match; on Android the factor comes from the
        /// display density.
        /// </summary>
        public override double ScalingFactor { get { return 1; } }
    }

    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        /// <summary>
        /// An empty dictionary, so the Device.Styles entries that Xamarin.Forms on Android supplies
        /// are not found.
        /// </summary>
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
