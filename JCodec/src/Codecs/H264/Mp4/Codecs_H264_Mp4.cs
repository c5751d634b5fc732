using System;
using Java.Interop;

namespace JCodec.Codecs.H264.Mp4 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.mp4']/class[@name='AvcCBox']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/mp4/AvcCBox", DoNotGenerateAcw=true)]
	public partial class AvcCBox : global::JCodec.Containers.Mp4.Boxes.Box {

	}
}
