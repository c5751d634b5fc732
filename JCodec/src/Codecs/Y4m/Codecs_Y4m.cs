using System;
using Java.Interop;

namespace JCodec.Codecs.Y4m {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.y4m']/class[@name='Y4MDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/y4m/Y4MDecoder", DoNotGenerateAcw=true)]
	public sealed partial class Y4MDecoder : global::Java.Lang.Object {

	}
}
