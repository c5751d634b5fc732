// Stand-in for Java.IO.FilterInputStream: java.io.FilterInputStream, a base of bound streams.
namespace Java.IO
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java input stream that reads through another one.
    /// </summary>
    [Register("java/io/FilterInputStream", DoNotGenerateAcw = true)]
    public class FilterInputStream : InputStream
    {
        protected FilterInputStream(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        /// <summary>
        /// Reads the next byte; no Java stream stands behind the peer here, so the stream is at its end (-1).
        /// </summary>
        public override int Read()
        {
            return -1;
        }
    }
}
