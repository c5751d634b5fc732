using System;
using Java.Interop;

namespace JCodec.Common.IO {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='AutoPool']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/AutoPool", DoNotGenerateAcw=true)]
	public partial class AutoPool : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='BitReader']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/BitReader", DoNotGenerateAcw=true)]
	public sealed partial class BitReader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='BitWriter']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/BitWriter", DoNotGenerateAcw=true)]
	public sealed partial class BitWriter : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='DummyBitstreamReader']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/DummyBitstreamReader", DoNotGenerateAcw=true)]
	public partial class DummyBitstreamReader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='VLC']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/VLC", DoNotGenerateAcw=true)]
	public sealed partial class VLC : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.io']/class[@name='VLCBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/common/io/VLCBuilder", DoNotGenerateAcw=true)]
	public sealed partial class VLCBuilder : global::Java.Lang.Object {

	}
}
