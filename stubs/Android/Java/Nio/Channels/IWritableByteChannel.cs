// Stand-in for Java.Nio.Channels.IWritableByteChannel: java.nio.channels.WritableByteChannel, passed along to Java only.
namespace Java.Nio.Channels
{
    using Android.Runtime;

    /// <summary>
    /// A Java channel that bytes are written to.
    /// </summary>
    [Register("java/nio/channels/WritableByteChannel", "", "Java.Nio.Channels.IWritableByteChannelInvoker")]
    public interface IWritableByteChannel : IJavaObject
    {
    }
}
