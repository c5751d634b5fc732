using System;
using Java.Interop;

namespace JCodec.Codecs.Mpeg12 {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGConst']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGConst", DoNotGenerateAcw=true)]
	public sealed partial class MPEGConst : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGConst$MBType", DoNotGenerateAcw=true)]
		public sealed partial class MBType : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGDecoder", DoNotGenerateAcw=true)]
	public sealed partial class MPEGDecoder : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGDecoder$Context", DoNotGenerateAcw=true)]
		public sealed partial class Context : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGEncoder", DoNotGenerateAcw=true)]
	public sealed partial class MPEGEncoder : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGES']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGES", DoNotGenerateAcw=true)]
	public sealed partial class MPEGES : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGPred']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGPred", DoNotGenerateAcw=true)]
	public sealed partial class MPEGPred : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='MPEGUtil']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/MPEGUtil", DoNotGenerateAcw=true)]
	public sealed partial class MPEGUtil : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.mpeg12']/class[@name='SegmentReader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/mpeg12/SegmentReader", DoNotGenerateAcw=true)]
	public sealed partial class SegmentReader : global::Java.Lang.Object {

	}
}
