using System;
using Java.Interop;

namespace JCodec.Codecs.H264.Decode {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='BlockInterpolator']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/BlockInterpolator", DoNotGenerateAcw=true)]
	public sealed partial class BlockInterpolator : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='CABACContst']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/CABACContst", DoNotGenerateAcw=true)]
	public sealed partial class CABACContst : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='CAVLCReader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/CAVLCReader", DoNotGenerateAcw=true)]
	public sealed partial class CAVLCReader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='ChromaPredictionBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/ChromaPredictionBuilder", DoNotGenerateAcw=true)]
	public sealed partial class ChromaPredictionBuilder : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='CoeffTransformer']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/CoeffTransformer", DoNotGenerateAcw=true)]
	public sealed partial class CoeffTransformer : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Interpolator']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/Interpolator", DoNotGenerateAcw=true)]
	public sealed partial class Interpolator : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Intra16x16PredictionBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/Intra16x16PredictionBuilder", DoNotGenerateAcw=true)]
	public sealed partial class Intra16x16PredictionBuilder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Intra4x4PredictionBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/Intra4x4PredictionBuilder", DoNotGenerateAcw=true)]
	public sealed partial class Intra4x4PredictionBuilder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Intra8x8PredictionBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/Intra8x8PredictionBuilder", DoNotGenerateAcw=true)]
	public sealed partial class Intra8x8PredictionBuilder : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='Prediction']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/Prediction", DoNotGenerateAcw=true)]
	public partial class Prediction : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='SliceDecoder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/SliceDecoder", DoNotGenerateAcw=true)]
	public sealed partial class SliceDecoder : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode']/class[@name='SliceHeaderReader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/SliceHeaderReader", DoNotGenerateAcw=true)]
	public sealed partial class SliceHeaderReader : global::Java.Lang.Object {

	}
}
