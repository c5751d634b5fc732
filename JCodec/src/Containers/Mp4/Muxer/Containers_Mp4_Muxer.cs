using System;
using Java.Interop;

namespace JCodec.Containers.Mp4.Muxer {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.muxer']/class[@name='AbstractMP4MuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/muxer/AbstractMP4MuxerTrack", DoNotGenerateAcw=true)]
	public partial class AbstractMP4MuxerTrack : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.muxer']/class[@name='FramesMP4MuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/muxer/FramesMP4MuxerTrack", DoNotGenerateAcw=true)]
	public sealed partial class FramesMP4MuxerTrack : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.muxer']/class[@name='MP4Muxer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/muxer/MP4Muxer", DoNotGenerateAcw=true)]
	public sealed partial class MP4Muxer : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.muxer']/class[@name='PCMMP4MuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/muxer/PCMMP4MuxerTrack", DoNotGenerateAcw=true)]
	public partial class PCMMP4MuxerTrack : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.muxer']/class[@name='TimecodeMP4MuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/muxer/TimecodeMP4MuxerTrack", DoNotGenerateAcw=true)]
	public sealed partial class TimecodeMP4MuxerTrack : global::Java.Lang.Object {
	}
}
