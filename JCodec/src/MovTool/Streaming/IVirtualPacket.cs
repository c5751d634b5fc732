/*
 * Binds a Java streaming interface without members, so its instances can be held and disposed from
 * C#.
 */
using System;
using Android.Runtime;

namespace JCodec.MovTool.Streaming
{
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/VirtualPacket", "", "JCodec.MovTool.Streaming.IVirtualPacketInvoker")]
	public interface IVirtualPacket : IJavaObject, IDisposable
	{
	}
}
