using System;
using Java.Interop;

namespace JCodec.Common.Tools {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='Debug']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/Debug", DoNotGenerateAcw=true)]
	public sealed partial class Debug : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='ImageOP']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/ImageOP", DoNotGenerateAcw=true)]
	public sealed partial class ImageOP : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='MathUtil']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/MathUtil", DoNotGenerateAcw=true)]
	public sealed partial class MathUtil : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='MD5']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/MD5", DoNotGenerateAcw=true)]
	public partial class MD5 : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='ToJSON']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/ToJSON", DoNotGenerateAcw=true)]
	public partial class ToJSON : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='WavMerge']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/WavMerge", DoNotGenerateAcw=true)]
	public sealed partial class WavMerge : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.tools']/class[@name='WavSplit']"
	[global::Android.Runtime.Register ("org/jcodec/common/tools/WavSplit", DoNotGenerateAcw=true)]
	public sealed partial class WavSplit : global::Java.Lang.Object {

	}
}
