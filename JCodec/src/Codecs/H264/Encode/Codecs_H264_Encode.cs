using System;
using Java.Interop;

namespace JCodec.Codecs.H264.Encode {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.encode']/class[@name='ConstantRateControl']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/encode/ConstantRateControl", DoNotGenerateAcw=true)]
	public sealed partial class ConstantRateControl : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.encode']/class[@name='DumbRateControl']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/encode/DumbRateControl", DoNotGenerateAcw=true)]
	public sealed partial class DumbRateControl : global::Java.Lang.Object {

	}
}
