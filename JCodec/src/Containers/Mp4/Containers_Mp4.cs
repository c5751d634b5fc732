using System;
using Java.Interop;

namespace JCodec.Containers.Mp4 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='Brand']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/Brand", DoNotGenerateAcw=true)]
	public sealed partial class Brand : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='Chunk']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/Chunk", DoNotGenerateAcw=true)]
	public sealed partial class Chunk : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='ChunkReader']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/ChunkReader", DoNotGenerateAcw=true)]
	public sealed partial class ChunkReader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='ChunkWriter']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/ChunkWriter", DoNotGenerateAcw=true)]
	public sealed partial class ChunkWriter : global::Java.Lang.Object {

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='MP4DemuxerException']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/MP4DemuxerException", DoNotGenerateAcw=true)]
	public partial class MP4DemuxerException : global::Java.Lang.Exception {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='MP4Packet']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/MP4Packet", DoNotGenerateAcw=true)]
	public partial class MP4Packet : global::JCodec.Common.Model.Packet {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='MP4Util']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/MP4Util", DoNotGenerateAcw=true)]
	public sealed partial class MP4Util : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/containers/mp4/MP4Util$Atom", DoNotGenerateAcw=true)]
		public sealed partial class Atom : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='QTTimeUtil']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/QTTimeUtil", DoNotGenerateAcw=true)]
	public sealed partial class QTTimeUtil : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='TimeUtil']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/TimeUtil", DoNotGenerateAcw=true)]
	public sealed partial class TimeUtil : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.containers.mp4']/class[@name='TrackType']"
	[global::Android.Runtime.Register ("org/jcodec/containers/mp4/TrackType", DoNotGenerateAcw=true)]
	public sealed partial class TrackType : global::Java.Lang.Object {

	}
}
