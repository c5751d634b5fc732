/*
 * Binds a Java streaming interface without members, so its instances can be passed and disposed
 * from C#.
 */
using System;
using Android.Runtime;

namespace JCodec.MovTool.Streaming
{
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/MovieSegment", "", "JCodec.MovTool.Streaming.IMovieSegmentInvoker")]
	public interface IMovieSegment : IJavaObject, IDisposable
	{
	}
}
