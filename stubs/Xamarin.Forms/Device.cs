// Stand-in for Xamarin.Forms.Device: the app always runs as on Android; main-thread work goes to the one UI thread; opened addresses are kept.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// The platforms Xamarin.Forms runs on.
    /// </summary>
    public enum TargetPlatform
    {
        Other,
        iOS,
        Android,
        WinPhone,
        Windows
    }

    /// <summary>
    /// Facts about the device and its main thread.
    /// </summary>
    public static partial class Device
    {
        private static readonly List<Uri> OpenedUriList = new List<Uri>();
        private static readonly HashSet<Timer> Timers = new HashSet<Timer>();

        public static TargetPlatform OS => TargetPlatform.Android;

        /// <summary>
        /// Gets the addresses the app opened with <see cref="OpenUri"/>, oldest first.
        /// </summary>
        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (OpenedUriList)
                {
                    return OpenedUriList.ToArray();
                }
            }
        }

        public static void BeginInvokeOnMainThread(Action action)
        {
            UiThread.Post(action);
        }

        public static T OnPlatform<T>(T iOS, T Android, T WinPhone)
        {
            return Android;
        }

        /// <summary>
        /// Calls the callback on the UI thread after each interval for as long as it returns true.
        /// </summary>
        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(
                state => UiThread.Post(() =>
                {
                    if (callback())
                    {
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    }
                    else
                    {
                        lock (Timers)
                        {
                            Timers.Remove(timer);
                        }

                        timer.Dispose();
                    }
                }),
                null,
                Timeout.InfiniteTimeSpan,
                Timeout.InfiniteTimeSpan);
            lock (Timers)
            {
                Timers.Add(timer);
            }

            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Opens an address in the browser: here it is kept in <see cref="OpenedUris"/>.
        /// </summary>
        public static void OpenUri(Uri uri)
        {
            lock (OpenedUriList)
            {
                OpenedUriList.Add(uri);
            }
        }
    }
}
