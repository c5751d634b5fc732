/*
 * Binds a Java interface that declares no members here, so C# code can pass and dispose its
 * instances.
 */
using System;
using Android.Runtime;

namespace JCodec.Common
{
	[global::Android.Runtime.Register ("org/jcodec/common/VideoDecoder", "", "JCodec.Common.IVideoDecoderInvoker")]
	public interface IVideoDecoder : IJavaObject, IDisposable
	{
	}
}
