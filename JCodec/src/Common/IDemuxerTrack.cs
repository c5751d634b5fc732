/*
 * Binds a Java track interface so C# code can take its packets one at a time, jump to a frame
 * number, seek by a double value and read the current frame. Each call goes through the invoker
 * type named in the attribute.
 */
using System;
using Android.Runtime;

namespace JCodec.Common
{
	[global::Android.Runtime.Register ("org/jcodec/common/DemuxerTrack", "", "JCodec.Common.IDemuxerTrackInvoker")]
	public interface IDemuxerTrack : IJavaObject, IDisposable
	{
		long CurFrame {
			[Register ("getCurFrame", "()J", "GetGetCurFrameHandler:JCodec.Common.IDemuxerTrackInvoker, JCodec")] get;
		}

		[Register ("gotoFrame", "(J)Z", "GetGotoFrame_JHandler:JCodec.Common.IDemuxerTrackInvoker, JCodec")]
		bool GotoFrame (long p0);

		[Register ("nextFrame", "()Lorg/jcodec/common/model/Packet;", "GetNextFrameHandler:JCodec.Common.IDemuxerTrackInvoker, JCodec")]
		JCodec.Common.Model.Packet NextFrame ();

		[Register ("seek", "(D)V", "GetSeek_DHandler:JCodec.Common.IDemuxerTrackInvoker, JCodec")]
		void Seek (double p0);

	}
}
