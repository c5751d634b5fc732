using System;
using Java.Interop;

namespace JCodec.Codecs.H264.IO.Write {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.write']/class[@name='CAVLCWriter']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/write/CAVLCWriter", DoNotGenerateAcw=true)]
	public sealed partial class CAVLCWriter : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.write']/class[@name='NALUnitWriter']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/write/NALUnitWriter", DoNotGenerateAcw=true)]
	public sealed partial class NALUnitWriter : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.write']/class[@name='SliceHeaderWriter']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/write/SliceHeaderWriter", DoNotGenerateAcw=true)]
	public sealed partial class SliceHeaderWriter : global::Java.Lang.Object {

	}
}
