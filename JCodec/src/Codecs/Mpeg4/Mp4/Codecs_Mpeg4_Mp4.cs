using System;
using Java.Interop;

namespace JCodec.Codecs.Mpeg4.Mp4 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg4.mp4']/class[@name='EsdsBox']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg4/mp4/EsdsBox", DoNotGenerateAcw=true)]
	public sealed partial class EsdsBox : global::Java.Lang.Object {
	}
}
