using System;
using Java.Interop;

namespace JCodec.Common.Dct {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='DCT']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/DCT", DoNotGenerateAcw=true)]
	public partial class DCT : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='DCTRef']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/DCTRef", DoNotGenerateAcw=true)]
	public sealed partial class DCTRef : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='FfmpegIntDct']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/FfmpegIntDct", DoNotGenerateAcw=true)]
	public sealed partial class FfmpegIntDct : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='IDCT2x2']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/IDCT2x2", DoNotGenerateAcw=true)]
	public sealed partial class IDCT2x2 : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='IDCT4x4']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/IDCT4x4", DoNotGenerateAcw=true)]
	public sealed partial class IDCT4x4 : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='IntDCT']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/IntDCT", DoNotGenerateAcw=true)]
	public sealed partial class IntDCT : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='SimpleIDCT10Bit']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/SimpleIDCT10Bit", DoNotGenerateAcw=true)]
	public sealed partial class SimpleIDCT10Bit : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='SlowDCT']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/SlowDCT", DoNotGenerateAcw=true)]
	public sealed partial class SlowDCT : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.dct']/class[@name='SparseIDCT']"
	[global::Android.Runtime.Register ("org/jcodec/common/dct/SparseIDCT", DoNotGenerateAcw=true)]
	public sealed partial class SparseIDCT : global::Java.Lang.Object {
	}
}
