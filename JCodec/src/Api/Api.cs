using System;
using Java.Interop;

namespace JCodec.Api {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api']/class[@name='FrameGrab']"
	[global::Android.Runtime.Register ("org/jcodec/api/FrameGrab", DoNotGenerateAcw=true)]
	public sealed partial class FrameGrab : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api']/class[@name='JCodecException']"
	[global::Android.Runtime.Register ("org/jcodec/api/JCodecException", DoNotGenerateAcw=true)]
	public partial class JCodecException : global::Java.Lang.Exception {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api']/class[@name='SequenceEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/api/SequenceEncoder", DoNotGenerateAcw=true)]
	public sealed partial class SequenceEncoder : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api']/class[@name='SequenceMuxer']"
	[global::Android.Runtime.Register ("org/jcodec/api/SequenceMuxer", DoNotGenerateAcw=true)]
	public sealed partial class SequenceMuxer : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.api']/class[@name='UnsupportedFormatException']"
	[global::Android.Runtime.Register ("org/jcodec/api/UnsupportedFormatException", DoNotGenerateAcw=true)]
	public partial class UnsupportedFormatException : global::Java.Lang.Exception {

	}
}
