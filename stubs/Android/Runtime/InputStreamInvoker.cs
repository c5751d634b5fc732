// Stand-in for Android.Runtime.InputStreamInvoker: a java.io.InputStream reference read as a managed stream.
namespace Android.Runtime
{
    using System;
    using System.IO;

    /// <summary>
    /// Marshals java.io.InputStream references to <see cref="Stream"/>.
    /// </summary>
    public static class InputStreamInvoker
    {
        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JNIEnv.GetValue(handle, transfer) as Stream;
        }
    }
}
