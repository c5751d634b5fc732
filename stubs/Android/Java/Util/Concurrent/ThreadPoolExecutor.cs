// Stand-in for Java.Util.Concurrent.ThreadPoolExecutor: java.util.concurrent.ThreadPoolExecutor, passed along to Java only.
namespace Java.Util.Concurrent
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java pool of worker threads.
    /// </summary>
    [Register("java/util/concurrent/ThreadPoolExecutor", DoNotGenerateAcw = true)]
    public class ThreadPoolExecutor : Java.Lang.Object
    {
        protected ThreadPoolExecutor(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
