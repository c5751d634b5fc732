using System;
using Java.Interop;

namespace JCodec.Codecs.H264 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='H264Const']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Const", DoNotGenerateAcw=true)]
	public sealed partial class H264Const : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='H264Const.PartPred']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Const$PartPred", DoNotGenerateAcw=true)]
		public sealed partial class PartPred : global::Java.Lang.Object {}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='H264Decoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Decoder", DoNotGenerateAcw=true)]
	public partial class H264Decoder : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Decoder$FrameDecoder", DoNotGenerateAcw=true)]
		public abstract partial class FrameDecoder : global::Java.Lang.Object {}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='H264Encoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Encoder", DoNotGenerateAcw=true)]
	public partial class H264Encoder : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='H264Utils']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/H264Utils", DoNotGenerateAcw=true)]
	public sealed partial class H264Utils : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='MappedH264ES']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/MappedH264ES", DoNotGenerateAcw=true)]
	public sealed partial class MappedH264ES : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264']/class[@name='POCManager']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/POCManager", DoNotGenerateAcw=true)]
	public partial class POCManager : global::Java.Lang.Object {

	}
}
