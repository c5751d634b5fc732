// Stand-in for the main (UI) thread of Android: one dedicated thread with its own synchronization context, so awaits in UI code come back to it.
namespace Xamarin.Forms
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// The one UI thread of the app. Whatever drives the app (the platform, the screen, tests) runs its work on it through
    /// <see cref="Run"/>, <see cref="Invoke"/> or <see cref="Post"/>; awaits in that work come back to it.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();
        private static readonly Thread Thread;

        static UiThread()
        {
            Context = new UiSynchronizationContext();
            Thread = new Thread(Loop) { IsBackground = true, Name = "UI" };
            Thread.Start();
        }

        /// <summary>
        /// Raised on the UI thread when work posted to it throws; without a handler the exception is written to standard error.
        /// </summary>
        public static event Action<Exception> UnhandledException;

        public static SynchronizationContext Context { get; }

        public static bool IsCurrent => Thread.CurrentThread == Thread;

        /// <summary>
        /// Queues the action to run on the UI thread after the work queued before it.
        /// </summary>
        public static void Post(Action action)
        {
            Queue.Add(action);
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it; its exception is thrown here.
        /// </summary>
        public static void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        public static T Invoke<T>(Func<T> func)
        {
            if (IsCurrent)
            {
                return func();
            }

            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try
                {
                    done.SetResult(func());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return Wait(done.Task);
        }

        /// <summary>
        /// Starts the asynchronous work on the UI thread and waits until it completed; its exception is thrown here.
        /// </summary>
        public static void Run(Func<Task> work)
        {
            Wait(RunAsync(work));
        }

        /// <summary>
        /// Starts the asynchronous work on the UI thread; the task completes when the work did.
        /// </summary>
        public static Task RunAsync(Func<Task> work)
        {
            if (IsCurrent)
            {
                throw new InvalidOperationException("Already on the UI thread: call the work directly.");
            }

            var done = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(async () =>
            {
                try
                {
                    await work();
                    done.SetResult(null);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        private static T Wait<T>(Task<T> task)
        {
            try
            {
                return task.GetAwaiter().GetResult();
            }
            catch (AggregateException e) when (e.InnerExceptions.Count == 1)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static void Wait(Task task)
        {
            task.GetAwaiter().GetResult();
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
        }

        private static void Report(Exception e)
        {
            var handler = UnhandledException;
            if (handler != null)
            {
                handler(e);
            }
            else
            {
                Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
            }
        }

        private sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                UiThread.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                Invoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
