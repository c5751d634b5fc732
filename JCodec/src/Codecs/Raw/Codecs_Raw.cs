using System;
using Java.Interop;

namespace JCodec.Codecs.Raw {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.raw']/class[@name='V210Decoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/raw/V210Decoder", DoNotGenerateAcw=true)]
	public sealed partial class V210Decoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.raw']/class[@name='V210Encoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/raw/V210Encoder", DoNotGenerateAcw=true)]
	public sealed partial class V210Encoder : global::Java.Lang.Object {

	}
}
