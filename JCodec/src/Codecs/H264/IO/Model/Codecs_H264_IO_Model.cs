using System;
using Java.Interop;

namespace JCodec.Codecs.H264.IO.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='AspectRatio']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/AspectRatio", DoNotGenerateAcw=true)]
	public partial class AspectRatio : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='Frame']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/Frame", DoNotGenerateAcw=true)]
	public partial class Frame : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='HRDParameters']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/HRDParameters", DoNotGenerateAcw=true)]
	public sealed partial class HRDParameters : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='MBType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/MBType", DoNotGenerateAcw=true)]
	public sealed partial class MBType : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='NALUnit']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/NALUnit", DoNotGenerateAcw=true)]
	public sealed partial class NALUnit : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='NALUnitType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/NALUnitType", DoNotGenerateAcw=true)]
	public sealed partial class NALUnitType : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='PictureParameterSet']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/PictureParameterSet", DoNotGenerateAcw=true)]
	public sealed partial class PictureParameterSet : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/PictureParameterSet$PPSExt", DoNotGenerateAcw=true)]
		public sealed partial class PPSExt : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='PredictionWeightTable']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/PredictionWeightTable", DoNotGenerateAcw=true)]
	public sealed partial class PredictionWeightTable : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='RefPicMarking']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/RefPicMarking", DoNotGenerateAcw=true)]
	public sealed partial class RefPicMarking : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/RefPicMarking$InstrType", DoNotGenerateAcw=true)]
		public sealed partial class InstrType : global::Java.Lang.Object {
		}

		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/RefPicMarking$Instruction", DoNotGenerateAcw=true)]
		public sealed partial class Instruction : global::Java.Lang.Object {
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='RefPicMarkingIDR']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/RefPicMarkingIDR", DoNotGenerateAcw=true)]
	public sealed partial class RefPicMarkingIDR : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='ScalingList']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/ScalingList", DoNotGenerateAcw=true)]
	public sealed partial class ScalingList : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='ScalingMatrix']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/ScalingMatrix", DoNotGenerateAcw=true)]
	public sealed partial class ScalingMatrix : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SEI']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SEI", DoNotGenerateAcw=true)]
	public sealed partial class SEI : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SEI$SEIMessage", DoNotGenerateAcw=true)]
		public sealed partial class SEIMessage : global::Java.Lang.Object {
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SeqParameterSet']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SeqParameterSet", DoNotGenerateAcw=true)]
	public sealed partial class SeqParameterSet : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SeqParameterSetExt']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SeqParameterSetExt", DoNotGenerateAcw=true)]
	public sealed partial class SeqParameterSetExt : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceHeader']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SliceHeader", DoNotGenerateAcw=true)]
	public sealed partial class SliceHeader : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='SliceType']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/SliceType", DoNotGenerateAcw=true)]
	public sealed partial class SliceType : global::Java.Lang.Enum {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.codecs.h264.io.model']/class[@name='VUIParameters']"
	[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/VUIParameters", DoNotGenerateAcw=true)]
	public sealed partial class VUIParameters : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("org/jcodec/codecs/h264/io/model/VUIParameters$BitstreamRestriction", DoNotGenerateAcw=true)]
		public sealed partial class BitstreamRestriction : global::Java.Lang.Object {
		}
	}
}
