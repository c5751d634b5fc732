// Stand-in for Java.IO.InputStream: the base of bound Java input streams.
namespace Java.IO
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java stream of bytes.
    /// </summary>
    [Register("java/io/InputStream", DoNotGenerateAcw = true)]
    public abstract class InputStream : Java.Lang.Object
    {
        protected InputStream(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        /// <summary>
        /// Reads the next byte, or -1 at the end of the stream.
        /// </summary>
        public abstract int Read();
    }
}
