using System;
using Java.Interop;

namespace JCodec.Common.Model {

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='AudioBuffer']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/AudioBuffer", DoNotGenerateAcw=true)]
	public partial class AudioBuffer : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='AudioFrame']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/AudioFrame", DoNotGenerateAcw=true)]
	public partial class AudioFrame : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='ChannelLabel']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/ChannelLabel", DoNotGenerateAcw=true)]
	public sealed partial class ChannelLabel : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='ColorSpace']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/ColorSpace", DoNotGenerateAcw=true)]
	public sealed partial class ColorSpace : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Frame']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Frame", DoNotGenerateAcw=true)]
	public partial class Frame : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Packet']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Packet", DoNotGenerateAcw=true)]
	public partial class Packet : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Picture']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Picture", DoNotGenerateAcw=true)]
	public sealed partial class Picture : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Picture8Bit']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Picture8Bit", DoNotGenerateAcw=true)]
	public sealed partial class Picture8Bit : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Plane']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Plane", DoNotGenerateAcw=true)]
	public sealed partial class Plane : global::Java.Lang.Object {
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Point']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Point", DoNotGenerateAcw=true)]
	public sealed partial class Point : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Rational']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Rational", DoNotGenerateAcw=true)]
	public sealed partial class Rational : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='RationalLarge']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/RationalLarge", DoNotGenerateAcw=true)]
	public sealed partial class RationalLarge : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Rect']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Rect", DoNotGenerateAcw=true)]
	public sealed partial class Rect : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Size']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Size", DoNotGenerateAcw=true)]
	public sealed partial class Size : global::Java.Lang.Object {


	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='TapeTimecode']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/TapeTimecode", DoNotGenerateAcw=true)]
	public sealed partial class TapeTimecode : global::Java.Lang.Object {

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='org.jcodec.common.model']/class[@name='Unit']"
	[global::Android.Runtime.Register ("org/jcodec/common/model/Unit", DoNotGenerateAcw=true)]
	public sealed partial class Unit : global::Java.Lang.Object {


	}
}
