// Stand-in for Java.Nio.Channels.IReadableByteChannel: java.nio.channels.ReadableByteChannel, passed along to Java only.
namespace Java.Nio.Channels
{
    using Android.Runtime;

    /// <summary>
    /// A Java channel that bytes are read from.
    /// </summary>
    [Register("java/nio/channels/ReadableByteChannel", "", "Java.Nio.Channels.IReadableByteChannelInvoker")]
    public interface IReadableByteChannel : IJavaObject
    {
    }
}
