// Stand-in for Android.Runtime.InputStreamAdapter: a managed stream handed to Java as a java.io.InputStream.
namespace Android.Runtime
{
    using System;
    using System.IO;

    /// <summary>
    /// Marshals <see cref="Stream"/> to java.io.InputStream references.
    /// </summary>
    public static class InputStreamAdapter
    {
        public static IntPtr ToLocalJniHandle(Stream stream)
        {
            return stream == null ? IntPtr.Zero : JNIEnv.NewLocalRef(stream);
        }
    }
}
