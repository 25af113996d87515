// Stand-in for what Xamarin.Forms' Android platform gives the shared code: the main thread's
// looper, Device.PlatformServices and the system resources. There is no renderer, no animation
// and no file or web access.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Android.Runtime
{
    /// <summary>The head's generated ids need no remapping here.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace NORVIREN.Droid
{
    /// <summary>
    /// The main thread: runs what is posted to it, one item at a time, and knows while an
    /// async void handler (a click, an OnAppearing) is still under way.
    /// </summary>
    public class Looper : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int running;

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public override void OperationStarted() => Interlocked.Increment(ref running);

        public override void OperationCompleted()
        {
            if (Interlocked.Decrement(ref running) == 0)
                queue.Add(() => { });
        }

        /// <summary>Runs posted work until no handler is under way; false when the limit passes first.</summary>
        public bool RunUntilIdle(TimeSpan limit)
        {
            while (running > 0 || queue.Count > 0)
            {
                if (!queue.TryTake(out Action action, limit))
                    return false;
                action();
            }
            return true;
        }
    }

    public class PlatformServices : IPlatformServices
    {
        private readonly Looper looper;

        public PlatformServices(Looper looper)
        {
            this.looper = looper;
        }

        public bool IsInvokeRequired => SynchronizationContext.Current != looper;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => looper.Post(_ => action(), null);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
        public void QuitApplication() { }

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
