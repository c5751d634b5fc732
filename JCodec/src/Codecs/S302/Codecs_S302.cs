using System;
using Java.Interop;

namespace JCodec.Codecs.S302 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.s302']/class[@name='S302MDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/s302/S302MDecoder", DoNotGenerateAcw=true)]
	public sealed partial class S302MDecoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.s302']/class[@name='S302MUtils']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/s302/S302MUtils", DoNotGenerateAcw=true)]
	public sealed partial class S302MUtils : global::Java.Lang.Object {

	}
}
