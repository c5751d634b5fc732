// Stand-in for Java.Nio.MappedByteBuffer: java.nio.MappedByteBuffer, passed along to Java only.
namespace Java.Nio
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java byte buffer mapped from a file.
    /// </summary>
    [Register("java/nio/MappedByteBuffer", DoNotGenerateAcw = true)]
    public class MappedByteBuffer : ByteBuffer
    {
        protected MappedByteBuffer(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
