using System;
using Java.Interop;

namespace JCodec.Codecs.H264.Decode.Deblock {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.deblock']/class[@name='DeblockingFilter']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/deblock/DeblockingFilter", DoNotGenerateAcw=true)]
	public sealed partial class DeblockingFilter : global::Java.Lang.Object {

	}
}
