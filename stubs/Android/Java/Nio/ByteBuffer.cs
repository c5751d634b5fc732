// Stand-in for Java.Nio.ByteBuffer: java.nio.ByteBuffer, passed along to Java only.
namespace Java.Nio
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java byte buffer.
    /// </summary>
    [Register("java/nio/ByteBuffer", DoNotGenerateAcw = true)]
    public class ByteBuffer : Java.Lang.Object
    {
        protected ByteBuffer(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
