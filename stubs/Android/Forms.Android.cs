// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android), which needs the
// Android workload. It renders nothing: it runs Device timers and BeginInvokeOnMainThread on one
// main-thread loop, shows the application's pages as they change, and prints each alert a page
// displays, which stays open until it is answered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        // The alerts that are open, newest last.
        public static readonly List<AlertArguments> Alerts = new List<AlertArguments>();

        public static bool IsInitialized { get; private set; }

        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
            if (IsInitialized)
            {
                return;
            }
            IsInitialized = true;
            Device.PlatformServices = new Platform.Android.MainLoop();
            DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(Alerts, Page.AlertSignalName, (page, alert) =>
            {
                Alerts.Add(alert);
                Console.WriteLine("[alert] " + alert.Title + ": " + alert.Message + (alert.Accept == null ? "" : " [" + alert.Accept + "]") + " [" + alert.Cancel + "]");
            });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        Page shown;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Show(application.MainPage);
                }
            };
            Show(application.MainPage);
        }

        void Show(Page page)
        {
            shown?.SendDisappearing();
            shown = page;
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        protected override void OnStart()
        {
            base.OnStart();
            application?.SendStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            application?.SendResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            application?.SendSleep();
        }
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            // Device.Styles keys such as BodyStyle find nothing here; on Android the platform
            // fills them in.
            return new ResourceDictionary();
        }
    }

    // The main thread's loop: what is posted to it runs on the thread that runs it, one at a time,
    // in the order it falls due.
    public class MainLoop : SynchronizationContext, IPlatformServices
    {
        static readonly List<(DateTime due, Action action)> queue = new List<(DateTime, Action)>();
        static Thread thread;

        public static void Post(Action action, TimeSpan delay)
        {
            lock (queue)
            {
                queue.Add((DateTime.UtcNow + delay, action));
                Monitor.PulseAll(queue);
            }
        }

        // Runs what falls due until done() is true or the timeout passes; returns done().
        public static bool RunUntil(Func<bool> done, TimeSpan timeout)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext((MainLoop)Device.PlatformServices);
            thread = Thread.CurrentThread;
            DateTime end = timeout == Timeout.InfiniteTimeSpan ? DateTime.MaxValue : DateTime.UtcNow + timeout;
            try
            {
                while (!done() && DateTime.UtcNow < end)
                {
                    Action next = null;
                    lock (queue)
                    {
                        int first = -1;
                        for (int i = 0; i < queue.Count; i++)
                        {
                            if (first < 0 || queue[i].due < queue[first].due)
                            {
                                first = i;
                            }
                        }
                        if (first >= 0 && queue[first].due <= DateTime.UtcNow)
                        {
                            next = queue[first].action;
                            queue.RemoveAt(first);
                        }
                        else
                        {
                            Monitor.Wait(queue, 20);
                        }
                    }
                    next?.Invoke();
                }
                return done();
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            Post(() => callback(state), TimeSpan.Zero);
        }

        public bool IsInvokeRequired { get { return Thread.CurrentThread != thread; } }

        public void BeginInvokeOnMainThread(Action action)
        {
            Post(action, TimeSpan.Zero);
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Post(() =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            }, interval);
        }

        public string RuntimePlatform { get { return Device.Android; } }

        /// <summary>
        /// Always Light here; on Android it follows the device's dark theme setting.
        /// </summary>
        public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            return size == NamedSize.Micro ? 10 : size == NamedSize.Small ? 14 : size == NamedSize.Large ? 22 : 18;
        }

        // Nothing is drawn, so there are no animations, downloads, stores or native sizes.
        public Color GetNamedColor(string name) { throw new NotSupportedException(); }
        /// <summary>
        /// Hashing throws here; on Android these return a hash of the input.
        /// </summary>
        public string GetHash(string input) { throw new NotSupportedException(); }
        public string GetMD5Hash(string input) { throw new NotSupportedException(); }
        public Ticker CreateTicker() { throw new NotSupportedException(); }
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotSupportedException(); }
        public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotSupportedException(); }
        public void OpenUriAction(Uri uri) { throw new NotSupportedException(); }
        public void QuitApplication() { throw new NotSupportedException(); }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) { throw new NotSupportedException(); }
    }
}
