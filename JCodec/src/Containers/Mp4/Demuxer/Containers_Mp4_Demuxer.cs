using System;
using Java.Interop;

namespace JCodec.Containers.Mp4.Demuxer {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='AbstractMP4DemuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/demuxer/AbstractMP4DemuxerTrack", DoNotGenerateAcw=true)]
	public abstract partial class AbstractMP4DemuxerTrack : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='FramesMP4DemuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/demuxer/FramesMP4DemuxerTrack", DoNotGenerateAcw=true)]
	public partial class FramesMP4DemuxerTrack : AbstractMP4DemuxerTrack {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='MP4Demuxer']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/demuxer/MP4Demuxer", DoNotGenerateAcw=true)]
	public sealed partial class MP4Demuxer : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='PCMMP4DemuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/demuxer/PCMMP4DemuxerTrack", DoNotGenerateAcw=true)]
	public sealed partial class PCMMP4DemuxerTrack : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4.demuxer']/class[@name='TimecodeMP4DemuxerTrack']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/demuxer/TimecodeMP4DemuxerTrack", DoNotGenerateAcw=true)]
	public sealed partial class TimecodeMP4DemuxerTrack : global::Java.Lang.Object {
	}
}
