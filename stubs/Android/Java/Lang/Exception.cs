// Stand-in for Java.Lang.Exception: java.lang.Exception.
namespace Java.Lang
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A checked Java exception.
    /// </summary>
    [Register("java/lang/Exception", DoNotGenerateAcw = true)]
    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message)
            : base(message)
        {
        }

        /// <summary>
        /// This stub makes this handle constructor public; in Xamarin.Android it is protected.
        /// </summary>
        public Exception(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
