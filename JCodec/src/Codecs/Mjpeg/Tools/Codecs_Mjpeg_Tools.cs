using System;
using Java.Interop;

namespace JCodec.Codecs.Mjpeg.Tools {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mjpeg.tools']/class[@name='Asserts']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mjpeg/tools/Asserts", DoNotGenerateAcw=true)]
	public partial class Asserts : global::Java.Lang.Object {
	}
}
