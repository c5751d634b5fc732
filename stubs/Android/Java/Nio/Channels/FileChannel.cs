// Stand-in for Java.Nio.Channels.FileChannel: java.nio.channels.FileChannel, passed along to Java only.
namespace Java.Nio.Channels
{
    using System;
    using Android.Runtime;

    /// <summary>
    /// A Java channel over a file.
    /// </summary>
    [Register("java/nio/channels/FileChannel", DoNotGenerateAcw = true)]
    public class FileChannel : Java.Lang.Object, IReadableByteChannel, IWritableByteChannel
    {
        protected FileChannel(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
