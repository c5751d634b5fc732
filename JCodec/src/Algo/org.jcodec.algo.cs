using System;
using Java.Interop;


namespace JCodec.Algo {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='BiliearStreamInterpolator']"
	[global::Android.Runtime.Register ("org/jcodec/algo/BiliearStreamInterpolator", DoNotGenerateAcw=true)]
	public sealed partial class BiliearStreamInterpolator : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='BilinearInterpolator2D']"
	[global::Android.Runtime.Register ("org/jcodec/algo/BilinearInterpolator2D", DoNotGenerateAcw=true)]
	public partial class BilinearInterpolator2D : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='CubicSplineStreamInterpolator']"
	[global::Android.Runtime.Register ("org/jcodec/algo/CubicSplineStreamInterpolator", DoNotGenerateAcw=true)]
	public sealed partial class CubicSplineStreamInterpolator : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='DataConvert']"
	[global::Android.Runtime.Register ("org/jcodec/algo/DataConvert", DoNotGenerateAcw=true)]
	public sealed partial class DataConvert : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='SoundFilter']"
	[global::Android.Runtime.Register ("org/jcodec/algo/SoundFilter", DoNotGenerateAcw=true)]
	public sealed partial class SoundFilter : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='StreamGauss']"
	[global::Android.Runtime.Register ("org/jcodec/algo/StreamGauss", DoNotGenerateAcw=true)]
	public sealed partial class StreamGauss : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.algo']/class[@name='StreamInterpolator']"
	[global::Android.Runtime.Register ("org/jcodec/algo/StreamInterpolator", DoNotGenerateAcw=true)]
	public sealed partial class StreamInterpolator : global::Java.Lang.Object {
	}

}
