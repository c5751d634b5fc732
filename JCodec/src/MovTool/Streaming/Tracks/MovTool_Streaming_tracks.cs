using System;
using Java.Interop;

namespace JCodec.MovTool.Streaming.Tracks {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='CachingTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/CachingTrack", DoNotGenerateAcw=true)]
	public sealed partial class CachingTrack : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='CachingTrack.CachingPacket']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/CachingTrack$CachingPacket", DoNotGenerateAcw=true)]
		public sealed partial class CachingPacket : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='DownmixHelper']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/DownmixHelper", DoNotGenerateAcw=true)]
	public sealed partial class DownmixHelper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='EditedFramesTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/EditedFramesTrack", DoNotGenerateAcw=true)]
	public sealed partial class EditedFramesTrack : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/EditedFramesTrack$EditedFramesPacket", DoNotGenerateAcw=true)]
		public sealed partial class EditedFramesPacket : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='EditedPCMTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/EditedPCMTrack", DoNotGenerateAcw=true)]
	public sealed partial class EditedPCMTrack : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='EditedPCMTrack.EditedPCMPacket']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/EditedPCMTrack$EditedPCMPacket", DoNotGenerateAcw=true)]
		public sealed partial class EditedPCMPacket : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='FilePool']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/FilePool", DoNotGenerateAcw=true)]
	public partial class FilePool : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/FilePool$PoolChannel", DoNotGenerateAcw=true)]
		public partial class PoolChannel : global::Java.Lang.Object {
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='PCMFlatternTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/PCMFlatternTrack", DoNotGenerateAcw=true)]
	public sealed partial class PCMFlatternTrack : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='PCMFlatternTrack.FlatternPacket']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/PCMFlatternTrack$FlatternPacket", DoNotGenerateAcw=true)]
		public sealed partial class FlatternPacket : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='Prores2AVCTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/Prores2AVCTrack", DoNotGenerateAcw=true)]
	public sealed partial class Prores2AVCTrack : global::Java.Lang.Object {

		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/Prores2AVCTrack$TranscodePacket", DoNotGenerateAcw=true)]
		public partial class TranscodePacket : global::Java.Lang.Object {
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='Prores2AVCTrack.Transcoder']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/Prores2AVCTrack$Transcoder", DoNotGenerateAcw=true)]
		public partial class Transcoder : global::Java.Lang.Object {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='RealTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/RealTrack", DoNotGenerateAcw=true)]
	public partial class RealTrack : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='RealTrack.RealPacket']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/RealTrack$RealPacket", DoNotGenerateAcw=true)]
		public sealed partial class RealPacket : global::Java.Lang.Object {

		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='SeekableByteChannelWrapper']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/SeekableByteChannelWrapper", DoNotGenerateAcw=true)]
	public partial class SeekableByteChannelWrapper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='StereoDownmixTrack']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/StereoDownmixTrack", DoNotGenerateAcw=true)]
	public partial class StereoDownmixTrack : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='StereoDownmixTrack.DownmixVirtualPacket']"
		[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/StereoDownmixTrack$DownmixVirtualPacket", DoNotGenerateAcw=true)]
		public partial class DownmixVirtualPacket : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.movtool.streaming.tracks']/class[@name='VirtualPacketWrapper']"
	[global::Android.Runtime.Register ("org/jcodec/movtool/streaming/tracks/VirtualPacketWrapper", DoNotGenerateAcw=true)]
	public partial class VirtualPacketWrapper : JCodec.Common.Model.Packet {
	}
}
