using System;
using Java.Interop;

namespace JCodec.Codecs.Common.Biari {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='BitIO']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/BitIO", DoNotGenerateAcw=true)]
	public sealed partial class BitIO : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='BitIO.StreamInputBits']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/BitIO$StreamInputBits", DoNotGenerateAcw=true)]
		public partial class StreamInputBits : global::Java.Lang.Object {

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='BitIO.StreamOutputBits']"
		[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/BitIO$StreamOutputBits", DoNotGenerateAcw=true)]
		public partial class StreamOutputBits : global::Java.Lang.Object {

		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='Context']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/Context", DoNotGenerateAcw=true)]
	public sealed partial class Context : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MConst']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MConst", DoNotGenerateAcw=true)]
	public sealed partial class MConst : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MDecoder", DoNotGenerateAcw=true)]
	public sealed partial class MDecoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MEncoder", DoNotGenerateAcw=true)]
	public sealed partial class MEncoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MQConst']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MQConst", DoNotGenerateAcw=true)]
	public sealed partial class MQConst : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MQDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MQDecoder", DoNotGenerateAcw=true)]
	public sealed partial class MQDecoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='MQEncoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/MQEncoder", DoNotGenerateAcw=true)]
	public sealed partial class MQEncoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.common.biari']/class[@name='TreeBinarizer']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/common/biari/TreeBinarizer", DoNotGenerateAcw=true)]
	public sealed partial class TreeBinarizer : global::Java.Lang.Object {

	}
}
