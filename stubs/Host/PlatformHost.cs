// Stand-in for the phone platform (what Forms.Init and the renderers do on Android), reduced to
// what lets the app's code run on .NET: platform services, the app's DependencyService
// registrations (ad and share stand-ins that print what they would show), alerts answered and
// printed, and pages marked platform-enabled as a renderer marks the pages it shows.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FoodFactsAndRecipes.Host
{
    public static class PlatformHost
    {
        static bool initialized;

        public static void Init()
        {
            if (initialized)
                return;
            initialized = true;
            Device.PlatformServices = new HostPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            DependencyService.Register<IAdmobInterstitial, HostInterstitial>();
            DependencyService.Register<IShare, HostShare>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(PlatformHost), Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine($"Alert: {alert.Title}: {alert.Message} [{alert.Cancel}]");
                // Every alert is answered at once with false, as if cancelled. On Android a dialog
                // is shown instead, and the task waits for the user.
                alert.SetResult(false);
            });
        }

        /// <summary>
        /// Creates the app and, as a renderer would, marks every page it shows platform-enabled.
        /// </summary>
        public static App Start()
        {
            Init();
            var app = new App();
            foreach (var element in app.Descendants())
                MarkShown(element);
            app.DescendantAdded += (sender, e) => MarkShown(e.Element);
            // A modal page gets the app as parent but is no descendant of it.
            app.ModalPushed += (sender, e) =>
            {
                MarkShown(e.Modal);
                foreach (var element in e.Modal.Descendants())
                    MarkShown(element);
            };
            return app;
        }

        static void MarkShown(Element element)
        {
            if (element is Page page)
                page.IsPlatformEnabled = true;
        }
    }

    class HostInterstitial : IAdmobInterstitial
    {
        public void Show(string adUnitId) => Console.WriteLine($"Interstitial ad: {adUnitId}");
    }

    class HostShare : IShare
    {
        public void Show(string title, string message, string filePath) => Console.WriteLine($"Share: {title}: {message}");
    }

    class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>
    /// The app's storage (Forms keeps its image cache there), on .NET's isolated storage.
    /// </summary>
    class HostStorage : IIsolatedStorageFile
    {
        readonly IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

        public Task CreateDirectoryAsync(string path) => Task.Run(() => store.CreateDirectory(path));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(store.DirectoryExists(path));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(store.FileExists(path));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(store.GetLastWriteTime(path));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(store.OpenFile(path, mode, access, share));
    }

    class HostTicker : Ticker
    {
        Timer timer;

        protected override void EnableTimer() => timer = new Timer(_ => SendSignals(), null, 0, 16);

        protected override void DisableTimer() => timer?.Dispose();
    }

    class HostPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Runs the action at once on the calling thread, unlike Android, which posts it to the UI
        /// thread's queue.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HostTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        public string GetMD5Hash(string input) => GetHash(input);

        public Color GetNamedColor(string name) => Color.Default;

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                default: return 14;
            }
        }

        /// <summary>
        /// Every view measures as an empty size here, unlike a renderer, which measures the native
        /// control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorage();

        /// <summary>
        /// Only prints the URI, where Android starts an activity to open it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine($"Open URI: {uri}");

        public void QuitApplication() => Environment.Exit(0);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null, interval, interval);
        }
    }
}
