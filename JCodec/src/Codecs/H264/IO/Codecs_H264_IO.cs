using System;
using Java.Interop;

namespace JCodec.Codecs.H264.IO {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io']/class[@name='CABAC']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/CABAC", DoNotGenerateAcw=true)]
	public partial class CABAC : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io']/class[@name='CABAC.BlockType']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/CABAC$BlockType", DoNotGenerateAcw=true)]
		public partial class BlockType : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io']/class[@name='CAVLC']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/CAVLC", DoNotGenerateAcw=true)]
	public sealed partial class CAVLC : global::Java.Lang.Object {

	}
}
