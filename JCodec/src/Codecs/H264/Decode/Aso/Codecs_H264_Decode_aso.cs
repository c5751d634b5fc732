using System;
using Java.Interop;

namespace JCodec.Codecs.H264.Decode.Aso {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.aso']/class[@name='FlatMBlockMapper']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/aso/FlatMBlockMapper", DoNotGenerateAcw=true)]
	public sealed partial class FlatMBlockMapper : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.aso']/class[@name='MapManager']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/aso/MapManager", DoNotGenerateAcw=true)]
	public sealed partial class MapManager : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.aso']/class[@name='MBToSliceGroupMap']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/aso/MBToSliceGroupMap", DoNotGenerateAcw=true)]
	public sealed partial class MBToSliceGroupMap : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.aso']/class[@name='PrebuiltMBlockMapper']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/aso/PrebuiltMBlockMapper", DoNotGenerateAcw=true)]
	public sealed partial class PrebuiltMBlockMapper : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.decode.aso']/class[@name='SliceGroupMapBuilder']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/decode/aso/SliceGroupMapBuilder", DoNotGenerateAcw=true)]
	public sealed partial class SliceGroupMapBuilder : global::Java.Lang.Object {

	}
}
