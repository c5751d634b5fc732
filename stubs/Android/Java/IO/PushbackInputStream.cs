// Stand-in for Java.IO.PushbackInputStream: java.io.PushbackInputStream, passed along to Java only.
namespace Java.IO
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java input stream that can unread bytes.
    /// </summary>
    [Register("java/io/PushbackInputStream", DoNotGenerateAcw = true)]
    public class PushbackInputStream : FilterInputStream
    {
        protected PushbackInputStream(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
