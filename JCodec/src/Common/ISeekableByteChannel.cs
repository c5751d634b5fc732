/*
 * Exposes a Java channel that can be read from and written to through the Java.Nio channel
 * interfaces.
 */
using System;
using Android.Runtime;

namespace JCodec.Common
{
	[global::Android.Runtime.Register ("org/jcodec/common/SeekableByteChannel", "", "JCodec.Common.ISeekableByteChannelInvoker")]
	public interface ISeekableByteChannel : global::Java.Nio.Channels.IReadableByteChannel, global::Java.Nio.Channels.IWritableByteChannel
	{
	}
}
