/*
 * Exposes a Java track interface to .NET through Android bindings. Each member's Register
 * attribute pairs a Java method name and JNI signature with a handler method on
 * IVirtualTrackInvoker.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace JCodec.MovTool.Streaming
{
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/VirtualTrack", "", "JCodec.MovTool.Streaming.IVirtualTrackInvoker")]
	public interface IVirtualTrack : IJavaObject, IDisposable
	{
		int PreferredTimescale {
			[Register ("getPreferredTimescale", "()I", "GetGetPreferredTimescaleHandler:JCodec.MovTool.Streaming.IVirtualTrackInvoker, JCodec")] get;
		}

		JCodec.Containers.Mp4.Boxes.SampleEntry SampleEntry {
			[Register ("getSampleEntry", "()Lorg/jcodec/containers/mp4/boxes/SampleEntry;", "GetGetSampleEntryHandler:JCodec.MovTool.Streaming.IVirtualTrackInvoker, JCodec")] get;
		}

		[Register ("close", "()V", "GetCloseHandler:JCodec.MovTool.Streaming.IVirtualTrackInvoker, JCodec")]
		void Close ();

		/// <summary>
		/// The [L...; signature means the Java method returns an array of the nested type
		/// VirtualTrack$VirtualEdit, bound here as VirtualTrackVirtualEdit.
		/// </summary>
		[Register ("getEdits", "()[Lorg/jcodec/movtool/streaming/VirtualTrack$VirtualEdit;", "GetGetEditsHandler:JCodec.MovTool.Streaming.IVirtualTrackInvoker, JCodec")]
		VirtualTrackVirtualEdit[] GetEdits ();

		[Register ("nextPacket", "()Lorg/jcodec/movtool/streaming/VirtualPacket;", "GetNextPacketHandler:JCodec.MovTool.Streaming.IVirtualTrackInvoker, JCodec")]
		IVirtualPacket NextPacket ();

	}

}
