using System;
using Java.Interop;

namespace JCodec.Codecs.Ppm {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.ppm']/class[@name='PPMEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/ppm/PPMEncoder", DoNotGenerateAcw=true)]
	public sealed partial class PPMEncoder : global::Java.Lang.Object {
	}
}
